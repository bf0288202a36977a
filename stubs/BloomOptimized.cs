// Stand-in for Standard Assets' BloomOptimized image effect (UnityStandardAssets.ImageEffects): a
// script with nothing of its own, since nothing is rendered here.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class BloomOptimized : MonoBehaviour { }
}
