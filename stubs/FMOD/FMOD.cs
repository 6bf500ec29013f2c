// Stand-in for the FMOD low-level API: result codes and 3D attributes (no sound is made).
namespace FMOD
{
    public enum RESULT
    {
        OK,
        ERR_EVENT_NOTFOUND
    }

    public struct ATTRIBUTES_3D
    {
        public UnityEngine.Vector3 position;
    }
}
