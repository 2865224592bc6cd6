/*
 * A lazily created singleton with one helper that sets the text of the tk2dTextMesh on a given
 * GameObject.
 */
using UnityEngine;

public class Utility {

	#region Instance
    private static Utility instance;

    private Utility() {
    }

    public static Utility Instance {
        get {
            // The instance is created on first access and reused on every later access.
            if (instance == null) {
                instance = new Utility();
            }

            return instance;
        }
    }
    public void setStringTK2D(GameObject gameObj, string toPrintTxt)
    {
        gameObj.GetComponent<tk2dTextMesh>().text = toPrintTxt;
    }
	#endregion
}
