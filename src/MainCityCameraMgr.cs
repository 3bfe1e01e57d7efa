public class MainCityCameraMgr
{
}
