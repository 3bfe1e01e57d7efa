public class SkillPrimaryControllerDataBackup
{
}
