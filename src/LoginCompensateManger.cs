/// <summary>
/// Decides whether the login-compensation feature has anything to offer the local player, once for
/// an entry point and once for a red-dot hint. The single instance is created on first access to
/// Instance and reused afterwards. Both methods walk the LoginCompensateStruct rows in order and
/// stop at the first match. They skip ID 0, skip ID 4 while Tili is at or above TiliTotalMax, and
/// skip rows whose InitAddValue minus the player's LastTotal for that ID is zero or less. They
/// differ only in which received flag counts as open.
/// </summary>
public class LoginCompensateManger
{
    private static LoginCompensateManger _mInstance = null;
    public static LoginCompensateManger Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new LoginCompensateManger();
            }
            return _mInstance;
        }
    }
    

    /// <summary>
    /// 是否有登录补偿
    /// </summary>
    /// <returns></returns>
    public bool IsHaveLoginCompensate()
    {
        bool hasOpenClaim = false;
        long nowDay;
        long loginDay;
        // Both times are shifted back by RefreshTimeSixOclock, then divided by 100 and by 86400,
        // so the two values are equal only when FirstLoginTime and ServerTime fall in the same
        // period counted from that offset; long division truncates toward zero.
        nowDay = (Player.LocalPlayer.Property.FirstLoginTime-ConstValue.RefreshTimeSixOclock.Value)/100/86400;
        loginDay = ((long)ViTimerInstance.ServerTime - ConstValue.RefreshTimeSixOclock.Value) / 100 / 86400;
        // While the two times share one period, nothing is offered, whatever the table holds.
        if (nowDay == loginDay)
        {
            return false;
        }

        foreach (LoginCompensateStruct loginCompensateItem in ViSealedDB<LoginCompensateStruct>.Datas)
        {
            var loginCompensateItemStruct = loginCompensateItem;
            if (loginCompensateItemStruct.ID == 0)
            {
                continue;
            }
            if (loginCompensateItemStruct.ID == 4)
            {
                if (Player.LocalPlayer.Property.Tili.Value >= ConstValue.TiliTotalMax.Value)
                {
                    continue;
                }
            }
            ReceiveDataLoginCompensateProperty prop;
            uint id = (uint)loginCompensateItemStruct.ID;
            ViStreamUInt32 id32 = new ViStreamUInt32(id);
            Player.LocalPlayer.Property.LoginCompensatePropertyList.TryGetValue(id32, out prop);
            if (prop != null)
            {
                int compensateValue = loginCompensateItemStruct.InitAddValue - (int)prop.LastTotal;
                if (compensateValue <= 0)
                {
                    continue;
                }
            }
            // A row with no property entry for its ID never counts; with an entry, 0 in either
            // FreeReceived or BuyReceived marks a part still unclaimed.
            if (prop != null)
            {
                if (prop.FreeReceived == 0 || prop.BuyReceived==0)
                {
                    hasOpenClaim = true;
                    break;
                }
            }               	
        }

        return hasOpenClaim;
    }



    /// <summary>
    /// 是否提示红点
    /// </summary>
    /// <returns></returns>
    public bool IsRedTipCompensate()
    {
        bool hasFreeClaim = false;
        foreach (LoginCompensateStruct loginCompensateItem in ViSealedDB<LoginCompensateStruct>.Datas)
        {
            var loginCompensateItemStruct = loginCompensateItem;
            if (loginCompensateItemStruct.ID == 0)
            {
                continue;
            }
            if (loginCompensateItemStruct.ID == 4)
            {
                if (Player.LocalPlayer.Property.Tili.Value >= ConstValue.TiliTotalMax.Value)
                {
                    continue;
                }
            }
            ReceiveDataLoginCompensateProperty prop;
            uint id = (uint)loginCompensateItemStruct.ID;
            ViStreamUInt32 id32 = new ViStreamUInt32(id);
            Player.LocalPlayer.Property.LoginCompensatePropertyList.TryGetValue(id32, out prop);
            if (prop != null)
            {
                int compensateValue = loginCompensateItemStruct.InitAddValue - (int)prop.LastTotal;
                if (compensateValue <= 0)
                {
                    continue;
                }
            }
            // Only the free part drives the red dot, so a row whose free claim is taken but whose
            // paid claim is open gives false here while IsHaveLoginCompensate gives true.
            if (prop != null && prop.FreeReceived == 0)
            {
                hasFreeClaim = true;
                break;
            }            
        }

        return hasFreeClaim;
    }
}
