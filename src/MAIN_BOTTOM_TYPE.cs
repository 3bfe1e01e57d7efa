public enum MAIN_BOTTOM_TYPE
{
}
