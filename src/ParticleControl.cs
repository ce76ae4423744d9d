/*
 * Particle-system form of SpritePieceControl. init applies defaultMat when it is set and plays the
 * system, and the piece quits once the system stops playing instead of waiting on a sprite
 * animation.
 */
using UnityEngine;

public class ParticleControl : SpritePieceControl
{
    public ParticleSystem ptcSystem;
    public Material defaultMat;

    public override void init()
    {
        enabled = true;
        gc = GameControl.Instance;
        myTransform = transform;

        if (defaultMat != null)
        {
            ptcSystem.renderer.sharedMaterial = defaultMat;
        }

        ptcSystem.Play();
    }

    public override void quitConditionCheck()
    {
        if (ptcSystem.isPlaying == false)
        {
            enabled = false;
            quit();
        }
    }
    public void setMat(Material mat)
    {
        ptcSystem.renderer.sharedMaterial = mat;
        
    }
}
