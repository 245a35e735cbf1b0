/*
 * Jitters a transform by up to shakeAmount around the local position captured in OnEnable, then
 * snaps it back once shake runs out. With shake 1 and decreaseFactor 1 the shake lasts about one
 * second.
 */
using UnityEngine;

public class camShaking : MonoBehaviour
{
    public Transform camTransform;
    public float shake = 1f;
    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1f;


    Vector3 originalPos;

    void Awake()
    {
        if (camTransform == null)
        {
            // Falls back to this object's own transform when none is assigned.
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }


    void OnEnable()
    {
        originalPos = camTransform.localPosition;
    }

    void Update()
    {
        if (shake > 0)
        {
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
            shake -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            shake = 0f;
            camTransform.localPosition = originalPos;
        }
    }
}
