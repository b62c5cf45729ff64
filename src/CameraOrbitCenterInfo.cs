/*
 * Two inspector-editable offset vectors, one close and one normal; the class has no behaviour of
 * its own.
 */
using UnityEngine;

public class CameraOrbitCenterInfo : MonoBehaviour {

    public Vector3 closeOffset = new Vector3(0.5f, 0f, 0f);
    public Vector3 normalOffset = new Vector3(0f, 0f, -2.4f);

}
