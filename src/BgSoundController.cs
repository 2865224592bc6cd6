/*
 * Keeps a single BgSoundController alive across scene loads. The first instance to wake registers
 * itself and persists, and any later copy destroys its own GameObject.
 */
using UnityEngine;

public class BgSoundController : MonoBehaviour {


    private static BgSoundController instance = null;
    public static BgSoundController Instance {
        get { return instance; }
    }
    void Awake() {
        if (instance != null && instance != this) {
            Destroy(this.gameObject);
            return;
        } else {
            instance = this;
        }
        DontDestroyOnLoad(this.gameObject);
    }
   
}
