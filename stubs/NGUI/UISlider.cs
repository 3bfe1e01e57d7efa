// Stand-in for NGUI's UISlider: a progress bar the user can move.
public class UISlider : UIProgressBar
{
}
