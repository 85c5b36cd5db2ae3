/// <summary>
/// Loads one of the four textures Loader/test1 to Loader/test4 at random into the loader UITexture
/// when the object wakes.
/// </summary>
public class loaderpic : UnityEngine.MonoBehaviour {
    public UITexture loader;

    // Use this for initialization
    private void Awake() {
        int loaderint = UnityEngine.Random.Range(1,5);
        this.loader.mainTexture = UnityEngine.Resources.Load("Loader/test" + loaderint) as UnityEngine.Texture;
    }

    private void OnDestroy() {
        this.loader = null;
    }
}
