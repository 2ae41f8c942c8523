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
        // Names the authentication library (021) uses: the same kinds, and a picture banner that stays until closed.
        NONE = None,
        TrialActiveExpiring = TrialActive,
        VIP_EXPIRED = PaidExpired,
        IMAGE_BANNER,
    }
}
