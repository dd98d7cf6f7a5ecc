/*
 * Exposes four public triggers for up to six particle systems. funkcija bursts emitNumber1
 * particles from sistem1 and sistem2, and funkcija1 bursts emitNumber2 particles from sistem3 and
 * sistem4. funkcija3 and funkcija4 start sistem5 and sistem6. The null checks let any slot stay
 * unassigned.
 */
using UnityEngine;

public class EmitParticle : MonoBehaviour {

    public ParticleSystem sistem1;
    public ParticleSystem sistem2;
    public ParticleSystem sistem3;
    public ParticleSystem sistem4;
    public ParticleSystem sistem5;
    public ParticleSystem sistem6;
    public int emitNumber1 = 3;
    public int emitNumber2 = 2;

    public void funkcija()
    {
        if (sistem1 != null)
        {
            sistem1.Emit(emitNumber1);
        }
        if (sistem2 != null)
        {
            sistem2.Emit(emitNumber1);
        }

    }
    public void funkcija1()
    {
        if (sistem3 != null)
        {
            sistem3.Emit(emitNumber2);
        }
        if (sistem4 != null)
        {
            sistem4.Emit(emitNumber2);
        }

    }
    public void funkcija3()
    {
        if (sistem5 != null)
        {
            sistem5.Play();
        }

    }
    public void funkcija4()
    {
        if (sistem6 != null)
        {
            sistem6.Play();
        }

    }
}
