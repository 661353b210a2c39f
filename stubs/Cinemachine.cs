// Stand-in for Cinemachine's virtual camera, written from this project's calls; it is not
// Cinemachine's code. It keeps what it is told to follow and moves no camera.
namespace Cinemachine
{
    public class CinemachineVirtualCamera : UnityEngine.MonoBehaviour
    {
        public UnityEngine.Transform Follow;
    }
}
