public class BuffControllerDataBackup
{
}
