using UnityEngine;

/// <summary>
/// While shake is above zero the camera is jittered around the position stored at enable or start;
/// shake counts down and stops it, and the camera goes back to that position.
/// </summary>
public class CameraShake : MonoBehaviour
{
    public Transform camTransform;

    // Amplitude of the shake. A larger value shakes the camera harder.
    public float shakeAmount = 0.7f;

    public float decreaseFactor = 1.0f;

    public float shake;


    // Use this for initialization
    void Start()
    {
        originalPos = camTransform.position;
        position = Camera.main.transform.position;

    }

    void OnEnable()
    {
        originalPos = camTransform.position;
    }

    void Update()
    {
        if (shake > 0)
        {
            // Uses localPosition while originalPos was read as world position, so both agree only
            // when camTransform has no parent offset.
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

            // Time.deltaTime is zero while paused, so a fixed step per frame keeps the shake
            // ending; otherwise a shake of 0.6 lasts about 0.3 seconds.
            if (Time.timeScale > 0f)
            {
                shake = Mathf.MoveTowards(shake, 0.0f, Time.deltaTime / 0.5f);
            }
            else
            {
                shake -= 0.06f * decreaseFactor;
            }

        }
        else
        {
            shake = 0f;
            camTransform.localPosition = originalPos;
        }
    }

    private Vector3 position;
    private Vector3 originalPos;
}
