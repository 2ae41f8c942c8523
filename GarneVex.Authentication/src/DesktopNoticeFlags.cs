/*
 * Decides which desktop membership notice, if any, to show for an account, and keeps the
 * per-account state that stops repeats. DesktopNoticeJudge classifies a member snapshot as free,
 * trial or paid and compares it with the membership stored in DesktopNoticeAccountFlags. A drop to
 * free yields an ended or expired notice, while an active member close to expiry gets a daily
 * expiring notice; afterwards the stored membership is overwritten with the current one.
 * MarkShown, which EvaluateMember does not call, records a shown notice by date or by round key.
 */
using System;
using System.Collections.Generic;

using GarneVex.CommonTools;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Authentication
{
    public class DesktopNoticeFlagsRoot
    {
        public Dictionary<string, DesktopNoticeAccountFlags> accounts { get; set; }
    }

    /// <summary>
    /// State read and written by DesktopNoticeJudge. Shown dates are compared with today's
    /// yyyy-MM-dd string, shown round keys with BuildRoundKey output, and the last-known fields are
    /// written by PersistCurrentMembership.
    /// </summary>
    public class DesktopNoticeAccountFlags
    {
        /// <summary>领取试用赠送提示已展示的「本轮试用 key」</summary>
        public string trialGrantedShownRoundKey { get; set; }

        public string trialGrantedShownDate { get; set; }

        /// <summary>试用临期弹窗当日展示日期（yyyy-MM-dd）</summary>
        public string trialActiveShownDate { get; set; }

        /// <summary>付费会员临期弹窗当日展示日期</summary>
        public string paidExpiringShownDate { get; set; }

        /// <summary>试用结束且未升级提示已展示的「本轮试用 key」</summary>
        public string trialEndedShownRoundKey { get; set; }

        /// <summary>付费已过期提示已展示的「本张套餐 key」</summary>
        public string paidExpiredShownRoundKey { get; set; }

        /// <summary>0 免费 / 1 试用 / 2 正式</summary>
        public int lastKnownMembership { get; set; }

        /// <summary>上次已知套餐到期时间原始串</summary>
        public string lastKnownExpire { get; set; }

        /// <summary>
        /// True only when the stored membership is trial; GetLastKnownMembership reads it when
        /// lastKnownMembership is not trial or paid.
        /// </summary>
        public bool lastKnownTrial { get; set; }

        /// <summary>
        /// Integer value of the snapshot's EnumVipType, reset to the value of EnumVipType.Free when
        /// membership drops to free.
        /// </summary>
        public int lastKnownVipType { get; set; }

        public string lastKnownVipDisplayName { get; set; }
    }

    public class DesktopNoticeMemberSnapshot
    {
        /// <summary>是否已拉取并解析到会员套餐</summary>
        public bool HasPackage { get; set; }
        public bool IsTrial { get; set; }
        public EnumVipType VipType { get; set; }
        public string VipDisplayName { get; set; }
        /// <summary>
        /// Raw expiry text, used as the first part of the round key and stored in lastKnownExpire.
        /// </summary>
        public string ExpireRaw { get; set; }
        /// <summary>
        /// Parsed expiry; GetCurrentMembership treats the member as free when this is null, when
        /// ExpireRaw is empty, or when now has reached it.
        /// </summary>
        public DateTime? ExpireTime { get; set; }
    }

    /// <summary>
    /// 桌面会员提醒判定（纯逻辑，不含 UI）。
    /// </summary>
    public class DesktopNoticeJudge
    {
        /// <summary>
        /// A paid member gets the expiring notice once the expiry date is at most 15 calendar days
        /// away; a trial member gets it at most 3 days out.
        /// </summary>
        private const int PaidExpiringDays = 15;
        private const int TrialExpiringDays = 3;

        /// <summary>免费 </summary>
        public const int MembershipFree = 0;

        /// <summary>试用 </summary>
        public const int MembershipTrial = 1;

        /// <summary>正式付费 </summary>
        public const int MembershipPaid = 2;


        /// <summary>
        /// Paid to free yields PaidExpired and trial to free yields TrialEnded, each only if its
        /// round key is not already marked. Otherwise an active trial or paid member is checked
        /// against the expiring window. The flags are updated in place before returning, so a
        /// second call with the same snapshot sees no transition.
        /// </summary>
        public DesktopNoticeDecision EvaluateMember(DesktopNoticeMemberSnapshot snapshot, DesktopNoticeAccountFlags flags, DateTime now)
        {
            // A missing flags object is replaced by a fresh one, so its updates are not visible to
            // the caller.
            if (flags == null)
                flags = new DesktopNoticeAccountFlags();

            int lastMembership = GetLastKnownMembership(flags);
            string lastExpire = flags.lastKnownExpire;
            string lastVipName = flags.lastKnownVipDisplayName;

            int currentMembership = GetCurrentMembership(snapshot, now);

            // Entering trial or paid from free clears the ended and expired keys, so the notice
            // for a later drop can show again even if its round key repeats.
            if (lastMembership == MembershipFree && (currentMembership == MembershipTrial || currentMembership == MembershipPaid))
            {
                flags.trialEndedShownRoundKey = null;
                flags.paidExpiredShownRoundKey = null;
            }

            var decision = DesktopNoticeDecision.None();

            if (lastMembership == MembershipPaid && currentMembership == MembershipFree)
            {
                string roundKey = BuildRoundKey(lastExpire, false);
                if (!string.Equals(flags.paidExpiredShownRoundKey, roundKey, StringComparison.Ordinal))
                {
                    DateTime? expired = null;
                    if (!string.IsNullOrEmpty(lastExpire) && DateTime.TryParse(lastExpire, out var d))
                        expired = d;
                    int daysOver = 0;
                    // Whole days from today to the old expiry date, compared by date only. After
                    // expiry this is zero or negative; an expiry two days ago gives -2. A missing
                    // or unparsable expiry leaves 0 and a null ExpireTime.
                    if (expired.HasValue)
                        daysOver = (expired.Value.Date - now.Date).Days;

                    decision = new DesktopNoticeDecision
                    {
                        Kind = DesktopNoticeKind.PaidExpired,
                        RemainingDays = daysOver,
                        ExpireTime = expired,
                        VipDisplayName = lastVipName,
                        RoundKey = roundKey,
                        IsTrial = false
                    };
                }
            }
            else if (lastMembership == MembershipTrial && currentMembership == MembershipFree)
            {
                // The trial round key ends in "|T", so a trial and a paid period with the same
                // expiry text are tracked apart.
                string roundKey = BuildRoundKey(lastExpire, true);
                if (!string.Equals(flags.trialEndedShownRoundKey, roundKey, StringComparison.Ordinal))
                {
                    DateTime? expired = null;
                    if (!string.IsNullOrEmpty(lastExpire) && DateTime.TryParse(lastExpire, out var t))
                        expired = t;
                    int daysAfter = 0;
                    if (expired.HasValue)
                        daysAfter = (expired.Value.Date - now.Date).Days;

                    decision = new DesktopNoticeDecision
                    {
                        Kind = DesktopNoticeKind.TrialEnded,
                        RemainingDays = daysAfter,
                        ExpireTime = expired,
                        VipDisplayName = lastVipName,
                        RoundKey = roundKey,
                        IsTrial = true
                    };
                }
            }
            else if (currentMembership == MembershipTrial || currentMembership == MembershipPaid)
            {
                // Also reached when the stored membership was trial or paid and the member is
                // still active, including a change between trial and paid.
                decision = EvaluateActiveMember(snapshot, flags, now, currentMembership);
            }

            // Runs whatever the decision, so a transition is reported by one call only.
            PersistCurrentMembership(flags, snapshot, currentMembership);
            return decision;
        }

        /// <summary>
        /// Called only for trial or paid membership, which GetCurrentMembership returns only with a
        /// non-null snapshot and ExpireTime, so the Value access holds. Example: a trial expiring
        /// in 2 calendar days gives remainingDays 2, which is inside the 3-day window, so a notice
        /// is returned unless trialActiveShownDate is today.
        /// </summary>
        private DesktopNoticeDecision EvaluateActiveMember(DesktopNoticeMemberSnapshot snapshot, DesktopNoticeAccountFlags flags, DateTime now, int currentMembership)
        {
            DateTime expire = snapshot.ExpireTime.Value;
            string roundKey = BuildRoundKey(snapshot.ExpireRaw, snapshot.IsTrial);
            int remainingDays = (expire.Date - now.Date).Days;
            string today = FormatDate(now);

            if (currentMembership == MembershipTrial && remainingDays > TrialExpiringDays)
                return DesktopNoticeDecision.None();

            if (currentMembership == MembershipPaid && remainingDays > PaidExpiringDays)
                return DesktopNoticeDecision.None();

            if (currentMembership == MembershipTrial)
            {
                if (!string.Equals(flags.trialActiveShownDate, today, StringComparison.Ordinal))
                {
                    return CreateDecision(DesktopNoticeKind.TrialActiveExpiring, snapshot, remainingDays, roundKey);
                }
            }

            if (currentMembership == MembershipPaid)
            {
                if (!string.Equals(flags.paidExpiringShownDate, today, StringComparison.Ordinal))
                {
                    return CreateDecision(DesktopNoticeKind.PaidExpiring, snapshot, remainingDays, roundKey);
                }
            }

            return DesktopNoticeDecision.None();
        }

        /// <summary>
        /// Expiring kinds store today's date, which limits them to once per day. Ended and expired
        /// kinds store the decision's round key, which limits them to once per expiry. Other kinds
        /// change nothing.
        /// </summary>
        public void MarkShown(DesktopNoticeAccountFlags flags, DesktopNoticeDecision decision, DateTime now)
        {
            if (flags == null || decision == null || decision.Kind == DesktopNoticeKind.None)
                return;

            string today = FormatDate(now);
            switch (decision.Kind)
            {
                case DesktopNoticeKind.TrialActiveExpiring:
                    flags.trialActiveShownDate = today;
                    break;
                case DesktopNoticeKind.TrialEnded:
                    flags.trialEndedShownRoundKey = decision.RoundKey;
                    break;
                case DesktopNoticeKind.PaidExpiring:
                    flags.paidExpiringShownDate = today;
                    break;
                case DesktopNoticeKind.PaidExpired:
                    flags.paidExpiredShownRoundKey = decision.RoundKey;
                    break;
            }
        }

        /// <summary>
        /// Joins the raw expiry text and a trial or paid marker with a pipe. For example, "abc"
        /// with trial gives "abc|T", and a null expiry with paid gives "|P".
        /// </summary>
        public string BuildRoundKey(string expireRaw, bool isTrial)
        {
            return string.Format("{0}|{1}",
                expireRaw ?? "",
                isTrial ? "T" : "P");
        }

        /// <summary>
        /// Returns free when there is no package, no parsed or raw expiry, or now is at or past the
        /// expiry instant. Otherwise it returns trial when IsTrial is set, paid when VipType is
        /// above Free, and free in any other case. Trial is checked first, so a trial package
        /// counts as trial whatever its VipType.
        /// </summary>
        public int GetCurrentMembership(DesktopNoticeMemberSnapshot snapshot, DateTime now)
        {
            if (snapshot == null || !snapshot.HasPackage || !snapshot.ExpireTime.HasValue || string.IsNullOrEmpty(snapshot.ExpireRaw))
                return MembershipFree;
            if (now >= snapshot.ExpireTime.Value)
                return MembershipFree;
            if (snapshot.IsTrial)
                return MembershipTrial;
            if (snapshot.VipType > EnumVipType.Free)
                return MembershipPaid;
            return MembershipFree;
        }

        /// <summary>
        /// A stored trial or paid value is returned as is. For 0 or any other value the method
        /// falls back to lastKnownTrial and then lastKnownVipType, so flags with membership 0 but
        /// lastKnownTrial true read as trial.
        /// </summary>
        public int GetLastKnownMembership(DesktopNoticeAccountFlags flags)
        {
            if (flags == null)
                return MembershipFree;

            if (flags.lastKnownMembership == MembershipTrial || flags.lastKnownMembership == MembershipPaid)
                return flags.lastKnownMembership;

            if (flags.lastKnownMembership == MembershipFree
                && string.IsNullOrEmpty(flags.lastKnownExpire)
                && !flags.lastKnownTrial
                && flags.lastKnownVipType <= 0)
                return MembershipFree;

            if (flags.lastKnownTrial)
                return MembershipTrial;
            if (flags.lastKnownVipType > 0)
                return MembershipPaid;
            return MembershipFree;
        }

        /// <summary>
        /// On free, clears the stored expiry, trial flag, VipType and display name so the next call
        /// starts from a clean free state. Otherwise copies them from the snapshot, leaving them
        /// unchanged if the snapshot is null.
        /// </summary>
        public void PersistCurrentMembership(DesktopNoticeAccountFlags flags, DesktopNoticeMemberSnapshot snapshot, int currentMembership)
        {
            if (flags == null)
                return;

            flags.lastKnownMembership = currentMembership;
            if (currentMembership == MembershipFree)
            {
                flags.lastKnownExpire = null;
                flags.lastKnownTrial = false;
                flags.lastKnownVipType = (int)EnumVipType.Free;
                flags.lastKnownVipDisplayName = null;
            }
            else if (snapshot != null)
            {
                flags.lastKnownExpire = snapshot.ExpireRaw;
                flags.lastKnownTrial = currentMembership == MembershipTrial;
                flags.lastKnownVipType = (int)snapshot.VipType;
                flags.lastKnownVipDisplayName = snapshot.VipDisplayName;
            }
        }

        /// <summary>
        /// Builds an expiring decision from the live snapshot, whereas the ended and expired
        /// decisions use stored values.
        /// </summary>
        private static DesktopNoticeDecision CreateDecision(DesktopNoticeKind kind, DesktopNoticeMemberSnapshot snapshot, int remainingDays, string roundKey)
        {
            return new DesktopNoticeDecision
            {
                Kind = kind,
                RemainingDays = remainingDays,
                ExpireTime = snapshot.ExpireTime,
                VipDisplayName = snapshot.VipDisplayName,
                RoundKey = roundKey,
                IsTrial = snapshot.IsTrial
            };
        }

        /// <summary>
        /// Produces the day string compared with the shown-date flags; equal strings mean the
        /// notice already showed today.
        /// </summary>
        private static string FormatDate(DateTime now)
        {
            return now.ToString("yyyy-MM-dd");
        }
    }
}
