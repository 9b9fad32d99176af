/*
 * Base for input sources: each Update clears boostPressed, reads the axes from touch on phones or
 * the mouse elsewhere through virtual methods that subclasses override, and calls boost listeners
 * when that read set boostPressed. Axes are stored raw and flipped on read by invertX and invertY.
 */
using UnityEngine;

public class BaseInput : MonoBehaviour
{
    public delegate void OnBoostDelegate(BaseInput input);
    protected OnBoostDelegate _onBoostDelegate;

    public void AddOnBoostDelegate(OnBoostDelegate del)
    {
        _onBoostDelegate += del;
    }

    protected Vector2 _axes;
    public bool invertX, invertY;
    public bool boostPressed { get; protected set; }

    float _cameraScale;

    public float x
    {
        get { return invertX ? -_axes.x : _axes.x; }
    }

    public float y
    {
        get { return invertY ? -_axes.y : _axes.y; }
    }

    public Vector2 axes
    {
        get { return new Vector2(x, y); }
    }

    public virtual void Awake()
    {
        _axes = Vector2.zero;
        boostPressed = false;
        // Maps screen pixels to a camera space 800 units tall.
        _cameraScale = 800F / Screen.height;
    }

    protected void DidBoost()
    {
        if (_onBoostDelegate != null)
        {
            _onBoostDelegate(this);
        }
    }

    protected Vector2 ConvertTouchToCamera(Vector2 touchLocation)
    {
        touchLocation.x -= Screen.width * 0.5F;
        // Moves the origin to the screen centre: on a 1600-pixel-high screen a touch at (half
        // width, 1200) becomes (0, 200).
        touchLocation.y -= Screen.height * 0.5F;
        touchLocation *= _cameraScale;
        return touchLocation;
    }

    public virtual void Start()
    {
    }

    public virtual void Reset()
    {
    }

    protected virtual Vector2 UpdateMouseInput()
    {
        return Vector2.zero;
    }

    protected virtual Vector2 UpdateTouchInput()
    {
        return Vector2.zero;
    }

    public virtual void Update()
    {
        // Cleared each frame, so a boost lasts only the frame its read sets it.
        boostPressed = false;
        // Off the phone the mouse stands in for touches.
        bool phone = Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android;
        _axes = phone ? UpdateTouchInput() : UpdateMouseInput();

        if (boostPressed)
        {
            DidBoost();
        }
    }
}
