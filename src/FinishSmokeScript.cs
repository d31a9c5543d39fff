/*
 * Holds the particle systems under this object, colors them blue on load and red once OnLastLap is
 * called.
 */
using UnityEngine;
using System.Collections.Generic;

public class FinishSmokeScript : MonoBehaviour
{
    public static FinishSmokeScript Instance;

    private List<ParticleSystem> _smokeList = new List<ParticleSystem>();

    private void Awake()
    {
        Instance = this;

        // Every direct child is expected to carry a ParticleSystem.
        for (int i = 0; i < transform.childCount; i++)
        {
            ParticleSystem currentParticle = transform.GetChild(i).GetComponent<ParticleSystem>();

            _smokeList.Add(currentParticle);

            // startColor applies to newly emitted particles.
            currentParticle.startColor = Color.blue;
        }
    }

    public void OnLastLap()
    {
        foreach (var particle in _smokeList)
        {
            particle.startColor = Color.red;
        }
    }
}
