/// <summary>
/// Data row giving, for a required artifact level, the item counts needed as pieces and as
/// experience. Each request has three fixed count slots.
/// </summary>
public class ArtiFactConsumpTionStruct : ViSealedData
{
    public class RequestRes
    {
        public ViStaticArray< NeedItmeNode > NeedItemNums = new ViStaticArray< NeedItmeNode >( 3 );
    }
    public struct NeedItmeNode
    {
        public int Count;
    }

    public int NeedArtiFactLevel;
    public RequestRes ArtiFactPiecesRequest = new RequestRes();
    public RequestRes ArtiFactExpRequest = new RequestRes();
}
