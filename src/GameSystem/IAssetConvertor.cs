/*
 * Generic contract to build a T from a T and to initialize from a T.
 */
namespace GameSystem
{
    public interface IAssetConvertor<T>
    {
        T MakeAsset(T asset);
        void InitWithAsset(T asset);
    }
}
