using UnityEngine;

[System.Serializable]
public class CameraRotationManager : MonoBehaviour {
    public CameraRotationManager () {
    }

    public void Start () {
        // Unity calls Start before the first frame, so the scene opens in the landscape menu view.
        SetMenuOrientation();
    }
    
    public void SetMenuOrientation () {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        camera.orthographicSize = 100;
        // A 90 degree pitch points the camera straight down; the game view adds a -90 yaw for
        // portrait.
        transform.eulerAngles = new Vector3(90, 0, 0);
    }
    
    public void SetGameOrientation () {
        Screen.orientation = ScreenOrientation.Portrait;
        camera.orthographicSize = 150;
        transform.eulerAngles = new Vector3(90, -90, 0);
    }
    
    public void Main () {
    }
}
