public class CameraController
{
}
