/*
 * Moves an alien's shot toward lower z at a speed fixed at spawn from the wave, destroying it past
 * z -3.
 */
using System;
using UnityEngine;

public class alienShot : MonoBehaviour
{
    private float shotSpeed = 19f;

    private void Start()
    {
        // Wave 40 or higher always hits the 30 cap.
        this.shotSpeed = 10f + menu.waveNum * 0.5f + UnityEngine.Random.Range(0f, 4f);
        if (this.shotSpeed > 30f)
        {
            this.shotSpeed = 30f;
        }
    }

    private void Update()
    {
        base.transform.Translate(Vector3.up * Time.deltaTime * -this.shotSpeed);
        if (base.transform.position.z < -3f)
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }
}
