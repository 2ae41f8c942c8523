using System;

namespace GarneVex.Core.Interface.Authority
{
    /// <summary>
    /// The desktop notice chosen by IAuthentication.EvaluateDesktopNotice: its kind, the membership
    /// facts it was decided from, and the text and button filled in from the notice config.
    /// </summary>
    public class DesktopNoticeDecision
    {
        public DesktopNoticeKind Kind { get; set; } = DesktopNoticeKind.None;

        /// <summary>
        /// Days left before expiry (negative once expired).
        /// </summary>
        public int RemainingDays { get; set; }

        public DateTime? ExpireTime { get; set; }

        public string VipDisplayName { get; set; }

        /// <summary>
        /// Identifies the membership round, so a notice is shown once per round.
        /// </summary>
        public string RoundKey { get; set; }

        public bool IsTrial { get; set; }

        public string Title { get; set; }

        public string Body { get; set; }

        public string ImageUrl { get; set; }

        public string PrimaryButtonText { get; set; }

        public string PrimaryAction { get; set; }

        public string PrimaryActionParam { get; set; }

        /// <summary>
        /// A decision that shows no notice.
        /// </summary>
        public static DesktopNoticeDecision None()
        {
            return new DesktopNoticeDecision { Kind = DesktopNoticeKind.None };
        }
    }
}
