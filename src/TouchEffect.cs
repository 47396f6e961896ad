/*
 * Moves a particle effect to each primary mouse press or touch and restarts it there. Clear runs
 * before Play so particles from the previous touch vanish instead of lingering at the old spot.
 */
using UnityEngine;


public class TouchEffect : MonoBehaviour
{

    public Camera camera;
    public GameObject effect;

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            effect.transform.position = camera.ScreenToWorldPoint(Input.mousePosition);
            EffectParticle();
        }
    }

    void EffectParticle()
    {
        effect.GetComponent<ParticleSystem>().Clear();
        effect.GetComponent<ParticleSystem>().Play();
    }
}
