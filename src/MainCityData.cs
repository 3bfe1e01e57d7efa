/*
 * Holds static references to the main city's building buttons so they can be shown or hidden
 * together with one call.
 */
using UnityEngine;

using ProtoBuf;

public class MainCityData
{
    public static GameObject JingJiChangBtn;
    public static GameObject GuaJiBtn;
    public static GameObject JiuGuanBtn;
    public static GameObject ShiLianBtn;
    public static GameObject JiangHuFengYuBtn;
    public static GameObject BangPaiBtn;
    public static GameObject JiShiBtn;
    public static GameObject PaiHangBangBtn;
    public static GameObject YiZhanBtn;
    public static GameObject TieJiangPuBtn;
    public static GameObject JiangHuBtn;
    public static GameObject HaoYouBtn;
    public static GameObject WuDaoHuiBtn;

    public MainCityData()
    { 

    }

    /// <summary>
    /// Sets eleven of the thirteen buttons active or inactive, and leaves GuaJiBtn and WuDaoHuiBtn
    /// as they are. Each of the eleven fields must be assigned before the call. A null field throws
    /// partway through and leaves the buttons after it unchanged.
    /// </summary>
    public static void ActiveMainCity(bool value)
    {
        JingJiChangBtn.SetActive(value);

        JiuGuanBtn.SetActive(value);

        ShiLianBtn.SetActive(value);

        JiangHuFengYuBtn.SetActive(value);

        BangPaiBtn.SetActive(value);

        JiShiBtn.SetActive(value);

        PaiHangBangBtn.SetActive(value);

        YiZhanBtn.SetActive(value);

        JiangHuBtn.SetActive(value);

        TieJiangPuBtn.SetActive(value);

        HaoYouBtn.SetActive(value);

    }
}
