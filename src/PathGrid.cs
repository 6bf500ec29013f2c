/*
 * Builds a grid of walkable and blocked nodes on the XZ plane, centred on this object, by testing
 * physics overlaps at each node centre. Start builds the grid unless it already exists.
 * GetNodeFromPosition maps a world point to its nearest node. Gizmos show walkable cells in white
 * and blocked ones in red.
 */
using UnityEngine;

public class PathGrid : MonoBehaviour
{
    public Vector2 gridSize = new Vector2(120, 120);
    public float   nodeRadius = 1f;
    public LayerMask walkableMask;
    public LayerMask unwalkableMask;

    private static PathGrid _instance;
    PathNode[,] grid;
    float nodeDiameter;
    int gridSizeX, gridSizeY;
    public static PathGrid Instance
    {
        get {
            if (_instance == null)
            {
                _instance = FindObjectOfType<PathGrid>();
                if(_instance == null)
                {
                    // If no PathGrid exists in the scene, a new object with default settings is
                    // made; its grid is built when its Start runs.
                    var go = new GameObject();
                    go.name = "PathGrid";
                    _instance = go.AddComponent<PathGrid>();
                }
            }
            return _instance;
        }
    }

    
    // Use this for initialization
    void Start()
    {
        CreateGrid(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void CreateGrid(bool forceCreate)
    {
        if (grid == null || forceCreate)
        {
            // Counted here, so a grid built on request before its Start has run is not empty.
            nodeDiameter = nodeRadius * 2;
            // For 120 by 120 with radius 1, nodes are 2 wide, giving 60 by 60. Node (0,0) is
            // centred 1 unit in from the bottom-left corner on both axes.
            gridSizeX = Mathf.RoundToInt(gridSize.x / nodeDiameter);
            gridSizeY = Mathf.RoundToInt(gridSize.y / nodeDiameter);
            grid = new PathNode[gridSizeX, gridSizeY];
            Vector3 worldBottomLeft = transform.position - Vector3.right * gridSize.x / 2 - Vector3.forward * gridSize.y / 2;
            for (int x = 0; x < gridSizeX; x++)
            {
                for (int y = 0; y < gridSizeY; y++)
                {
                    Vector3 worldPoint = worldBottomLeft + Vector3.right * (x * nodeDiameter + nodeRadius) + Vector3.forward * (y * nodeDiameter + nodeRadius);
                    // A node is walkable only when no unwalkable collider overlaps its full radius
                    // and some walkable collider overlaps half of it.
                    bool isUnwalkable = Physics.CheckSphere(worldPoint, nodeRadius, unwalkableMask);
                    bool walkable = !isUnwalkable && Physics.CheckSphere(worldPoint, nodeRadius / 2, walkableMask);
                    grid[x, y] = new PathNode(walkable, worldPoint);
                }
            }
        }
    }

    public PathNode GetNodeFromPosition(Vector3 position)
    {
        // Positions are measured from the world origin, and clamping maps points outside the grid
        // to edge nodes. For 60 nodes, x = 0 gives 59 × 0.5 = 29.5, which rounds to 30.
        float percentX = (position.x + gridSize.x / 2) / gridSize.x;
        float percentY = (position.z + gridSize.y / 2) / gridSize.y;
        percentX = Mathf.Clamp01(percentX);
        percentY = Mathf.Clamp01(percentY);
        int x = Mathf.RoundToInt((gridSizeX - 1) * percentX);
        int y = Mathf.RoundToInt((gridSizeY - 1) * percentY);
        // Before CreateGrid has run, the sizes are 0, so this returns null.
        if (x<0 || x >= gridSizeX || y < 0 || y >= gridSizeY)
        {
            return null;
        }
        return grid[x, y];
    }

    private void OnDrawGizmos()
    {
        Gizmos.DrawWireCube(transform.position, new Vector3(gridSize.x, 1, gridSize.y));
        if (grid != null)
        {
            foreach (PathNode n in grid)
            {
                if (n.walkable)
                {
                    Gizmos.color = Color.white; 
                }
                else
                {
                    Gizmos.color = Color.red;
                }
                // Cubes are drawn 0.1 smaller than a node so cell borders stay visible.
                Gizmos.DrawCube(n.worldPosition, Vector3.one * (nodeDiameter - 0.1f));
            }
        }
    }
}
