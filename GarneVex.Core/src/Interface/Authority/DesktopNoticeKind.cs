namespace GarneVex.Core.Interface.Authority
{
    //桌面提醒类型
    public enum DesktopNoticeKind
    {
        /// <summary>
        /// Result kinds for a desktop notice. None means no notice is needed.
        /// </summary>
        None,
        TrialGranted,
        PaidExpired,
        TrialEnded,
        TrialActive,
        PaidExpiring,
        // Kinds and names the authentication library (GarneVex.Authentication) uses: a picture banner that stays until closed, and the same kinds.
        IMAGE_BANNER,
        NONE = None,
        TrialActiveExpiring = TrialActive,
        VIP_EXPIRED = PaidExpired,
    }
}
