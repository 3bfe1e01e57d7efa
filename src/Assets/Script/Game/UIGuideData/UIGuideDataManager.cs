namespace Assets.Script.Game.UIGuideData
{
    /// <summary>
    /// The guide manager as Player.cs names it by its namespace; it is the one global
    /// UIGuideDataManager.
    /// </summary>
    public static class UIGuideDataManager
    {
        public static global::UIGuideDataManager Instance
        {
            get { return global::UIGuideDataManager.Instance; }
        }
    }
}
