// Stand-ins for the image effects EffectController switches (renderer parts): behaviours that
// can be enabled and disabled. Not the effects; see README.
using UnityEngine;

public class Generate2DReflection : MonoBehaviour { }
public class GlowEffectThreshold_26 : MonoBehaviour { }
public class MotionBlurEdge : MonoBehaviour { }
public class ColorCorrectionEffect : MonoBehaviour { }
