/*
 * Spawns a random number of pooled gold sprites at this object's local origin, starts each
 * GoldMove toward a shared target, optionally boosted, then plays a sound. A debug button can also
 * trigger it.
 */
using UnityEngine;

public class GoldSpawner : MonoBehaviour 
{
	public GameObject goldSprite;
	public GameObject target;
	public AudioSource sound;
	public bool Debug;

    public int spawnMin = 1;
    public int spawnMax = 10;
    public float spawnBlastRate = 0.3f;
    public int BlastValue = 200;

    int spawnCount = 5;

    // Use this for initialization
    void Start()
    {
	}

    public void Spawn()
    {
        bool blast = UnityEngine.Random.Range(0f, 1f) < spawnBlastRate;

        // Integer Random.Range excludes the maximum, so 1 and 10 give 1 to 9 sprites.
        spawnCount = UnityEngine.Random.Range(spawnMin, spawnMax);

        for (int i = 0; i < spawnCount; i++)
        {
            GameObject newObj = ObjectPool.GetPooledObject(goldSprite.name, spawnMax);
            newObj.transform.SetParent(transform);
            newObj.transform.localScale = new Vector3(1, 1, 1);
            newObj.transform.localPosition = new Vector3(0, 0, 0);
            GoldMove moveComp = newObj.GetComponent<GoldMove>();
            if (moveComp != null)
            {
                // The boost is added only around Init, so it affects this launch's runtime speed.
                // It is then removed so the pooled sprite's field does not grow with each blast.
                if (blast)
                {
                    moveComp.speedValue += BlastValue;
                }

                moveComp.Init();

                if (blast)
                {
                    moveComp.speedValue -= BlastValue;
                }
                moveComp.target = target;
            }
        }

        if (sound != null)
        {
            sound.Play();
        }
    }

    void OnGUI()
    {
        if (Debug)
        {
            if (GUI.Button(new Rect(Screen.width - 190, 60, 100, 20), "Spawn"))
            {
                Spawn();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
	}
}
