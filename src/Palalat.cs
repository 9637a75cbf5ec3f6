/*
 * Moves a background sprite for a parallax effect. Awake scales it to the camera view according to
 * the AutoScale mode and records its start position, which OnEnable restores. Each LateUpdate the
 * sprite drifts at its own speed, and while the camera moves it either follows the camera x or
 * moves at scaleSpeedCamera. Once it falls more than deltaRemove.x behind the camera it jumps
 * ahead by delta, which loops the layer.
 */
using UnityEngine;

public class Palalat : MonoBehaviour
{
    #region properties

    public AutoScale autoScale;
    public float speed;
    public float scaleSpeedCamera;
    public CameraMove cam;
    public Vector2 delta;
    public Vector2 deltaRemove;
    public bool staticCamera;
    public bool autoRemoveCamera;

    private SpriteRenderer render;
    private Vector3 currenCamera;
    private Transform _transform;
    private Vector3 beginTran;

    #endregion


    #region local  method

    private void SetData()
    {
        float scaleX, scaleY;
        // scaleX fits the sprite width to twice cam.widthScene, and scaleY fits its height to the
        // full orthographic view; for example, size 5 with a sprite 2 units tall gives scaleY 5.
        scaleX = cam.widthScene *2 / render.sprite.bounds.size.x;
        scaleY = Camera.main.orthographicSize * 2 / render.sprite.bounds.size.y;

        switch (autoScale)
        {
            case AutoScale.nonScale:
                {
                    break;
                }
            case AutoScale.scaleX:
                {
                    _transform.localScale = new Vector3(_transform.localScale.x * scaleX, _transform.localScale.y,
                        _transform.localScale.z);
                    break;
                }
            case AutoScale.scaleY:
                {
                    _transform.localScale = new Vector3(_transform.localScale.x, _transform.localScale.y * scaleY,
                        _transform.localScale.z);
                    break;
                }
            case AutoScale.scaleXY:
                {
                    _transform.localScale = new Vector3(_transform.localScale.x * scaleX, _transform.localScale.y * scaleY,
                        _transform.localScale.z);
                    break;
                }
            case AutoScale.scaleXYfix:
                {
                    // scaleXYfix applies the larger factor to both axes, so the sprite keeps its
                    // aspect and covers both dimensions.
                    _transform.localScale = new Vector3(_transform.localScale.x * System.Math.Max(scaleX, scaleY),
                               _transform.localScale.y * System.Math.Max(scaleX, scaleY),
                        _transform.localScale.z);
                    break;
                }
        }
        if (autoRemoveCamera)
        {
            // The removal distance is half the scaled sprite width plus half the view width
            // (orthographicSize times the screen aspect), so the layer is fully off-screen before
            // it jumps; the y component is left unchanged.
            deltaRemove = new Vector2(render.sprite.bounds.size.x * _transform.localScale.x / 2+Camera.main.orthographicSize*Screen.width/Screen.height, deltaRemove.y);
        }
    }

    private void OnEnable()
    {
        _transform.position = beginTran;
    }
    #endregion

    #region unity event
    private void Awake()
    {
        _transform = GetComponent<Transform>();
        render = GetComponent<SpriteRenderer>();
        cam = Camera.main.gameObject.GetComponent<CameraMove>();
        currenCamera = cam.transform.position;
        SetData();
        beginTran = _transform.position;
    }

    void LateUpdate()
    {
        if (speed != 0)
        {
            Move(speed);
        }

        if (cam.move)
        {
            if (staticCamera)
            {
                _transform.position = new Vector3(cam.transform.position.x, _transform.position.y,
                    _transform.position.z);
            }
            else
            {
                Move(scaleSpeedCamera);
            }
        }
        if (cam.transform.position.x - _transform.position.x > deltaRemove.x)
        {
            ReMove();
        }
    }
    #endregion

    #region private method

    public enum AutoScale
    {
        nonScale,
        scaleX,
        scaleY,
        scaleXY,
        scaleXYfix
    }

    void Move(float speedMove)
    {
        _transform.position = new Vector3(_transform.position.x + speedMove * Time.deltaTime, _transform.position.y,

           _transform.position.z);
    }

    void ReMove()
    {
        // The new value is computed from the world position but assigned to localPosition, so the
        // two agree only when the parent adds no offset.
        _transform.localPosition = new Vector3(_transform.position.x + delta.x, _transform.position.y + delta.y,
            _transform.position.z);
    }

    #endregion
}
