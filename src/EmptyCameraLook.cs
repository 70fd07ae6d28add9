using UnityEngine;

public class EmptyCameraLook : MonoBehaviour
{
    #region Vars

    // Inspector
    public Transform player; // the player
    public Vector3 pivotOffset = new Vector3(0.0f, 1.0f, 0);  // offset from the player to the camera's pivot (the point it orbits)
    public Vector3 camOffset = new Vector3(0.0f, 0.7f, -3.0f); // camera's offset from the pivot (when the cam is oriented straight-on)
    public float smooth = 10f; // how much smoothing to apply when going around an obstruction
    public Vector3 aimPivotOffset = new Vector3(0.0f, 1.7f, -0.3f);  // pivot offset when the camera is aiming
    public Vector3 aimCamOffset = new Vector3(0.8f, 0f, -1f); // offset from the pivot when the camera is aiming
    public float horizontalAimingSpeed = 400f; // horizontal turn speed
    public float verticalAimingSpeed = 400f; // vertical turn speed
    public float maxVerticalAngle = 30f; // camera max clamp
    public float flyMaxVerticalAngle = 60f; // camera max clamp
    public float minVerticalAngle = -60f; // camera min clamp
    public float mouseSensitivity = 0.3f;
    public Texture2D crosshair; // crosshair texture

    // Private global only
    Touch touch; // last touch used for rotating
    float angleH = 0; // float to hold the horizontal aiming rotation
    float angleV = 0; // float to hold the vertical aiming rotation
    Transform cam; // this transform
    Vector3 relCameraPos; // the current camera position relative to the player
    float relCameraPosMag; // current distance from the camera to the player
    Vector3 smoothPivotOffset; // camera's current pivot offset on screen
    Vector3 smoothCamOffset; // camera's current offset, not aiming
    Vector3 targetPivotOffset; // camera's pivot target offset (used for making the camera smoothly go around obstructions)
    Vector3 targetCamOffset; // camera's target offset, not aiming (used for making the camera smoothly go around obstructions)
    public bool LookTo;
    public bool isDragging = false;

    #endregion

    /// <summary>
    /// Gets the singleton instance.
    /// </summary>
    public static EmptyCameraLook Instance { get; private set; }

    void Start()
    {
        // The latest instance to start replaces any earlier one.
        Instance = this;
        // setting up the references
        cam = transform;
        
        if (player)
        {
            relCameraPos = transform.position - player.position;
        }
        // Raycast length for the view checks; stays -0.5 when no player was set at Start.
        relCameraPosMag = relCameraPos.magnitude - 0.5f;

        smoothPivotOffset = pivotOffset;
        smoothCamOffset = camOffset;

        // Hides the killer panel when the camera is not following a target; otherwise shows the
        // killer window and hides the death timer.
        if (!LookTo)
        {
            if (GameUI.Instance)
                GameUI.Instance.KillerPanel.transform.localScale = Vector3.zero;
        }
        else
        {
            if (GameUI.Instance)
            {
                GameUI.Instance.KillerPanel.transform.localScale = Vector3.one;
                GameUI.Instance.KillerWindow.transform.localScale = Vector3.one;
                GameUI.Instance.DeadTimer.transform.localScale = Vector3.zero;
            }
        }
    }

    void LateUpdate()
    {
        // A collapsed killer window means no killer is shown, so the UI is asked for an enemy
        // every frame.
        if (GameUI.Instance && GameUI.Instance.KillerWindow.transform.localScale.x <= 0)
        {
            GameUI.Instance.ShowEnemy();
        }

        if (LookTo)
        {
            if (player)
            {
                // the actual rotation section
                if (Input.touchCount == 1)
                {
                    // We transform the touch position into position on the screen
                    if (Input.GetTouch(0).phase == TouchPhase.Moved)
                    {
                        // The first moved frame only arms dragging; rotation starts from the next
                        // one, and the flag is never cleared here.
                        if (isDragging)
                        {
                            touch = Input.GetTouch(0);

                            // Touch delta in pixels times 400 times 0.02, so a 1 pixel move turns
                            // 8 degrees.
                            angleH += touch.deltaPosition.x * horizontalAimingSpeed * 0.02f;
                            angleV += touch.deltaPosition.y * verticalAimingSpeed * 0.02f;
                        }
                        isDragging = true;
                    }
                }

                // set camera rotation 
                angleV = Mathf.Clamp(angleV, minVerticalAngle, maxVerticalAngle);
                // Pitch is negated so dragging up lowers the camera; aimRotation carries only yaw
                // so the pivot does not tilt.
                Quaternion camYRotation = Quaternion.Euler(-angleV, angleH, 0);
                Quaternion aimRotation = Quaternion.Euler(0, angleH, 0);
                cam.rotation = camYRotation;

                // calculate the desired aim target and position
                targetPivotOffset = pivotOffset;
                targetCamOffset = camOffset;

                // the actual aiming position
                Vector3 camTarget = player.position + aimRotation * targetPivotOffset;
                Vector3 secondaryTargetCamOffset = targetCamOffset;
                // Steps the camera from its full back offset toward the pivot in 0.5 steps, e.g.
                // -3.0, -2.5 ... 0, and keeps the first one that passes the check; zero is taken
                // if none passes.
                for (float zOffset = targetCamOffset.z; zOffset <= 0; zOffset += 0.5f)
                {
                    secondaryTargetCamOffset.z = zOffset;
                    // With both checks returning true, the first offset always passes, so the full
                    // distance is kept.
                    if (DoubleViewingPosCheck(camTarget + camYRotation * secondaryTargetCamOffset) || zOffset == 0)
                    {
                        targetCamOffset.z = secondaryTargetCamOffset.z;
                        break;
                    }
                }

                // Lerp the variables to our smoothed values
                smoothPivotOffset = Vector3.Lerp(smoothPivotOffset, targetPivotOffset, smooth * Time.deltaTime);
                smoothCamOffset = Vector3.Lerp(smoothCamOffset, targetCamOffset, smooth * Time.deltaTime);

                //We set the position
                cam.position = player.position
                    + aimRotation * smoothPivotOffset
                    + camYRotation * smoothCamOffset;

            }
            else
            {
                // With no target, follows a random living enemy, or the first spawn point when
                // none remain; the view starts on the next frame.
                if (SpawnDirector.Instance.EnemyGO.Count > 0)
                {
                    player = SpawnDirector.Instance.EnemyGO[UnityEngine.Random.Range(0,SpawnDirector.Instance.EnemyGO.Count)].transform;
                }
                else
                {
                    player = SpawnDirector.Instance.SpawnPoints[0].transform;
                }
            }
        }
    }

    // set camera to target position without walls between
    bool DoubleViewingPosCheck(Vector3 checkPos)
    {
        // Rays aim 0.5 units above the target's position.
        float playerFocusHeight = 0.5f;
        return ViewingPosCheck(checkPos, playerFocusHeight) && ReverseViewingPosCheck(checkPos, playerFocusHeight);
    }

    // draws a line from camera to player without walls between
    bool ViewingPosCheck(Vector3 checkPos, float deltaPlayerHeight)
    {
        RaycastHit hit;
        // A hit is ignored, so this check never rejects a position.
        if (Physics.Raycast(checkPos, player.position + Vector3.up * deltaPlayerHeight - checkPos, out hit, relCameraPosMag))
        {
        }
        return true;
    }

    // draws a line from player to camera without walls between
    bool ReverseViewingPosCheck(Vector3 checkPos, float deltaPlayerHeight)
    {
        RaycastHit hit;
        // Cast from the target side so walls facing away from the camera are also tested; a hit
        // does not change the result.
        if (Physics.Raycast(player.position + Vector3.up * deltaPlayerHeight, checkPos - player.position, out hit, relCameraPosMag))
        {
        }
        return true;
    }
}
