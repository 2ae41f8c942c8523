namespace GarneVex.Core.Interface.Authority
{
    /// <summary>
    /// Values follow declaration order, starting with None = 0.
    /// </summary>
    public enum EnumVipType
    {
        //无vip
        None,
        //联合会员
        IntroductionVip,
        //简易会员
        SimpleVip,
        //铂金会员VIP
        SuperVip,
        //数据Q会员
        QVip,
        // Names the callers of program G use for this enum.
        Member = None,
        VipI = IntroductionVip,
        VipII = SimpleVip,
        VipIII = SuperVip,
        VipIV = QVip,
        NonValidAuthorization = -1,
        // Names the authentication library (GarneVex.Authentication) uses for the same levels.
        Free = None,
        Trial = None,
        Unvip = None,
        Inlet = IntroductionVip,
        Introduction = IntroductionVip,
        VipP = IntroductionVip,
        Viptype_5 = IntroductionVip,
        Basic = SimpleVip,
        Simple = SimpleVip,
        VipS = SimpleVip,
        Viptype_2 = SimpleVip,
        Professional = SuperVip,
        VipG = SuperVip,
        Flagship = QVip,
        Superior = QVip,
    }

    /// <summary>
    /// None is 0, the default when nothing is being bought.
    /// </summary>
    public enum BuyType
    {
        //无Vip,购买会员,续期
        None,
        //全新或续费
        Renew,
        //升级会员
        Upgrade,
        // Names the authentication library (GarneVex.Authentication) uses for the same kinds of purchase.
        Buy = None,
        Order = None,
        Current = Renew,
        OpreationVip = Renew,
        PlanVip = Upgrade,
    }
}
