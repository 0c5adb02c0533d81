/*
 * Contract returning next-frame position and Euler-angle change estimates, each as a Bounds
 * volume.
 */
using UnityEngine;
namespace FastShadowReceiver
{
    public interface ITransformPredictor {
        Bounds PredictNextFramePositionChanges();
        Bounds PredictNextFrameEulerAngleChanges();
    }
}
