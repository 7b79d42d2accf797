/*
 * Switches the reflection, glow, motion blur and color correction effects off whenever the quality
 * level is below Good, and back on otherwise. The check runs every frame, so a quality change
 * takes effect without reloading.
 */
using UnityEngine;

public class EffectController : MonoBehaviour {

    public Generate2DReflection generate2dReflection;
    public GlowEffectThreshold_26 glowEffect;
    public MotionBlurEdge motionBlur;
    public ColorCorrectionEffect colorCorrection;

    private void Update() {
        // The null checks skip unassigned effect fields, so any subset may be left empty in the
        // Inspector.
        if (QualitySettings.currentLevel < QualityLevel.Good) {
            if (generate2dReflection) {
                generate2dReflection.enabled = false;
            }
            if (glowEffect) {
                glowEffect.enabled = false;
            }
            if (motionBlur) {
                motionBlur.enabled = false;
            }
            if (colorCorrection) {
                colorCorrection.enabled = false;
            }
        } else {
            if (generate2dReflection) {
                generate2dReflection.enabled = true;
            }
            if (glowEffect) {
                glowEffect.enabled = true;
            }
            if (motionBlur) {
                motionBlur.enabled = true;
            }
            if (colorCorrection) {
                colorCorrection.enabled = true;
            }
        }
    }
}
