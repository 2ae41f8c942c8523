/*
 * Holds per-event desktop membership notice settings (enabled flag, title, body, image and primary
 * button) and fills a notice decision from them. Construction seeds five built-in events, all
 * disabled. EnsureLoaded then merges a config downloaded over HTTP, or a local JSON file when the
 * download gives nothing usable, and it does this at most once per instance. A merge updates only
 * known event ids and disables every event the config did not list. IsEnabled gates a notice kind,
 * and ApplyContent copies the text with placeholders substituted and resolves the button action,
 * falling back to built-in defaults.
 */
using System;
using System.Collections.Generic;
using System.IO;

using GarneVex.CommonTools;
using GarneVex.CommonTools.Http;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Authentication
{
    /// <summary>
    /// 桌面会员提醒开关与文案配置。
    /// 1) 优先从 OSS 下载并覆盖默认文案；
    /// 2) OSS 不可用时读取本地 desktopNotice.json；
    /// 3) 两者都不可用时保留代码内默认文案。
    /// 所有 enabled 默认关闭，远程配置未列出的事件保持关闭。
    /// </summary>
    public class DesktopNoticeConfigRoot
    {
        public List<DesktopNoticeEventItem> events { get; set; }
    }

    public class DesktopNoticePrimaryButton
    {
        public string text { get; set; }
        public string action { get; set; }
        public string param { get; set; }
    }

    public class DesktopNoticeEventItem
    {
        public string id { get; set; }
        public bool? enabled { get; set; }
        public string title { get; set; }
        public string body { get; set; }
        public DesktopNoticePrimaryButton primary { get; set; }
        public string imageUrl { get; set; }
    }

    public class DesktopNoticeConfig
    {
        /// <summary>
        /// Event settings keyed by event id with ordinal comparison; the key set is fixed by
        /// BuildDefaults, since merging never adds keys.
        /// </summary>
        private Dictionary<string, DesktopNoticeEventItem> _events;
        /// <summary>
        /// Set before the first load, so a failed load is not retried on later EnsureLoaded calls.
        /// </summary>
        private bool _loadAttempted;

        public DesktopNoticeConfig()
        {
            _events = BuildDefaults();
        }

        public void EnsureLoaded(ProxyConfigInfo proxy, GarneVex.Core.ILog logger)
        {
            if (_loadAttempted) return;
            _loadAttempted = true;

            // The local file is read only when the remote merge returns false: on an exception, an
            // empty response or a config without events. A remote config whose ids are all unknown
            // still counts as success and leaves every event disabled.
            if (TryMergeFromOss(proxy, logger)) return;
            TryMergeFromLocalFile(logger);
        }

        /// <summary>
        /// 从 OSS 拉取配置并覆盖默认文案。
        /// </summary>
        private bool TryMergeFromOss(ProxyConfigInfo proxy, GarneVex.Core.ILog logger)
        {
            try
            {
                // The current tick count is appended as a query value so each request URL differs
                // from the previous one.
                string url = "https://updates.example/LSV5/Notice/desktopNotice.json?t="
                             + DateTime.Now.Ticks.ToString();
                var http = new HttpHelp();
                string json = http.HttpGet(proxy, url, null, "application/json", -1, "");
                return MergeFromJson(json);
            }
            catch (Exception ex)
            {
                // Errors are logged when a logger is given and reported as false, so EnsureLoaded
                // falls back to the local file.
                if (logger != null) logger.Error(ex);
                return false;
            }
        }

        private bool TryMergeFromLocalFile(GarneVex.Core.ILog logger)
        {
            try
            {
                string path = ConfigPath.DesktopNoticeConfigFilePath;
                // A missing file is not an error; the defaults stay in place.
                if (!File.Exists(path)) return false;
                var root = JsonHelp.Readjson<DesktopNoticeConfigRoot>(path);
                if (root == null || root.events == null || root.events.Count == 0) return false;
                MergeRemote(root.events);
                return true;
            }
            catch (Exception ex)
            {
                if (logger != null) logger.Error(ex);
                return false;
            }
        }

        private bool MergeFromJson(string json)
        {
            // Returns false for null or empty text and for a root with no events, leaving the
            // defaults untouched.
            if (string.IsNullOrEmpty(json)) return false;
            var root = JsonHelp.JsonToObject<DesktopNoticeConfigRoot>(json);
            if (root == null || root.events == null || root.events.Count == 0) return false;
            MergeRemote(root.events);
            return true;
        }

        /// <summary>
        /// Kinds without an event id (such as None) and ids missing from the map are disabled. An
        /// item with no enabled value counts as enabled, but every item built by BuildDefaults or
        /// updated by MergeRemote carries one.
        /// </summary>
        public bool IsEnabled(DesktopNoticeKind kind)
        {
            string id = GetEventId(kind);
            if (string.IsNullOrEmpty(id)) return false;
            DesktopNoticeEventItem item;
            if (!_events.TryGetValue(id, out item) || item == null) return false;
            if (!item.enabled.HasValue) return true;
            return item.enabled.Value;
        }

        /// <summary>
        /// Fills Title, Body, ImageUrl and the primary button fields of the decision in place. A
        /// kind with no event id uses an empty item, which gives empty text and the default button
        /// for that kind.
        /// </summary>
        public void ApplyContent(DesktopNoticeDecision decision)
        {
            if (decision == null || decision.Kind == DesktopNoticeKind.None) return;
            string id = GetEventId(decision.Kind);
            DesktopNoticeEventItem item = null;
            if (!string.IsNullOrEmpty(id)) _events.TryGetValue(id, out item);
            if (item == null) item = new DesktopNoticeEventItem();

            decision.Title = ReplacePlaceholders(item.title, decision);
            decision.Body = ReplacePlaceholders(item.body, decision);
            decision.ImageUrl = item.imageUrl ?? "";
            DesktopNoticePrimaryButton primary = item.primary;
            if (primary == null) primary = GetDefaultPrimary(decision.Kind);
            decision.PrimaryButtonText = string.IsNullOrEmpty(primary.text) ? "" : primary.text;

            string action = string.IsNullOrEmpty(primary.action) ? null : primary.action.Trim();
            string param = primary.param == null ? "" : primary.param.Trim();
            // When the configured action is missing, the kind's default action is used, and the
            // default parameter only if none was configured. For example, a PaidExpiring button
            // with an empty action and param "x" ends as action "app" with param "x", while an
            // empty param would become "renew".
            if (string.IsNullOrEmpty(action))
            {
                var fallback = GetDefaultPrimary(decision.Kind);
                action = fallback.action;
                if (string.IsNullOrEmpty(param)) param = fallback.param ?? "";
            }
            decision.PrimaryAction = action;
            decision.PrimaryActionParam = param;
        }

        /// <summary>
        /// Built-in buttons per kind; they match the buttons in BuildDefaults and serve as the
        /// fallback when an item has no button or no action.
        /// </summary>
        public DesktopNoticePrimaryButton GetDefaultPrimary(DesktopNoticeKind kind)
        {
            switch (kind)
            {
                case DesktopNoticeKind.TrialGranted:
                    return new DesktopNoticePrimaryButton { text = "立即体验", action = "none", param = "" };
                case DesktopNoticeKind.TrialActiveExpiring:
                    return new DesktopNoticePrimaryButton { text = "立即升级", action = "app", param = "upgrade" };
                case DesktopNoticeKind.TrialEnded:
                    return new DesktopNoticePrimaryButton { text = "升级专业版", action = "app", param = "upgrade" };
                case DesktopNoticeKind.PaidExpiring:
                case DesktopNoticeKind.PaidExpired:
                    return new DesktopNoticePrimaryButton { text = "立即续费", action = "app", param = "renew" };
                default:
                    return new DesktopNoticePrimaryButton { text = "", action = "none", param = "" };
            }
        }

        /// <summary>
        /// Kind-to-id mapping that must agree with the keys created in BuildDefaults and with the
        /// ids in loaded configs; null means the kind has no configurable event.
        /// </summary>
        public string GetEventId(DesktopNoticeKind kind)
        {
            switch (kind)
            {
                case DesktopNoticeKind.TrialGranted: return "member.trial.granted";
                case DesktopNoticeKind.TrialActiveExpiring: return "member.trial.active";
                case DesktopNoticeKind.TrialEnded: return "member.trial.ended";
                case DesktopNoticeKind.PaidExpiring: return "member.paid.expiring";
                case DesktopNoticeKind.PaidExpired: return "member.paid.expired";
                default: return null;
            }
        }

        /// <summary>
        /// Overlays the listed events onto the defaults field by field, then disables every known
        /// event that was not listed.
        /// </summary>
        private void MergeRemote(List<DesktopNoticeEventItem> remoteEvents)
        {
            var remoteIds = new HashSet<string>(StringComparer.Ordinal);
            foreach (var item in remoteEvents)
            {
                if (item == null || string.IsNullOrEmpty(item.id)) continue;
                // Unknown ids are skipped, so a config cannot add events.
                if (!_events.ContainsKey(item.id)) continue;

                remoteIds.Add(item.id);
                var target = _events[item.id];
                // A listed event without an enabled value becomes enabled, so listing an id is
                // enough to switch it on.
                if (item.enabled.HasValue) target.enabled = item.enabled;
                else target.enabled = true;
                // An empty title or body keeps the current text. imageUrl and the button param are
                // applied whenever they are non-null, so an empty string there clears the value.
                // If an id appears twice, the later entry overwrites the earlier one's fields.
                if (!string.IsNullOrEmpty(item.title)) target.title = item.title;
                if (!string.IsNullOrEmpty(item.body)) target.body = item.body;
                if (item.imageUrl != null) target.imageUrl = item.imageUrl;
                if (item.primary != null)
                {
                    if (target.primary == null) target.primary = new DesktopNoticePrimaryButton();
                    if (!string.IsNullOrEmpty(item.primary.text)) target.primary.text = item.primary.text;
                    if (!string.IsNullOrEmpty(item.primary.action)) target.primary.action = item.primary.action.Trim();
                    if (item.primary.param != null) target.primary.param = item.primary.param.Trim();
                }
            }

            // An entry that was null, had an empty id or had an unknown id does not count as
            // listed.
            foreach (var id in _events.Keys)
            {
                if (!remoteIds.Contains(id))
                    _events[id].enabled = false;
            }
        }

        /// <summary>
        /// Substitutes {X} with RemainingDays, {档位} with VipDisplayName and {到期日期} with ExpireTime
        /// formatted as year, month and day in Chinese. For example, "还剩 {X} 天" with RemainingDays
        /// 5 gives "还剩 5 天". A missing name or expiry inserts empty text, and a null or empty
        /// template yields an empty string.
        /// </summary>
        private string ReplacePlaceholders(string template, DesktopNoticeDecision decision)
        {
            if (string.IsNullOrEmpty(template)) return "";
            string str = "";
            if (decision.ExpireTime.HasValue)
                str = decision.ExpireTime.Value.ToString("yyyy年MM月dd日");
            string vipName = decision.VipDisplayName ?? "";

            return template.Replace("{X}", decision.RemainingDays.ToString())
                           .Replace("{档位}", vipName)
                           .Replace("{到期日期}", str);
        }

        /// <summary>
        /// Seeds the five known events with their built-in text and buttons, each disabled until a
        /// loaded config lists it.
        /// </summary>
        private Dictionary<string, DesktopNoticeEventItem> BuildDefaults()
        {
            var map = new Dictionary<string, DesktopNoticeEventItem>(StringComparer.Ordinal);

            map["member.trial.granted"] = new DesktopNoticeEventItem
            {
                id = "member.trial.granted",
                enabled = false,
                title = "专业版试用已到账",
                body = "已赠送 3 天专业版试用，可体验点出图层无限制、BIM 导入、土方计算等能力。",
                primary = new DesktopNoticePrimaryButton { text = "立即体验", action = "none", param = "" },
                imageUrl = ""
            };
            map["member.trial.active"] = new DesktopNoticeEventItem
            {
                id = "member.trial.active",
                enabled = false,
                title = "专业版试用提醒",
                body = "专业版试用还剩 {X} 天，将于 {到期日期} 结束，到期后相关功能将暂停。",
                primary = new DesktopNoticePrimaryButton { text = "立即升级", action = "app", param = "upgrade" },
                imageUrl = ""
            };
            map["member.trial.ended"] = new DesktopNoticeEventItem
            {
                id = "member.trial.ended",
                enabled = false,
                title = "专业版试用已结束",
                body = "试用已结束，专业版功能已停用，升级后即可继续使用。",
                primary = new DesktopNoticePrimaryButton { text = "升级专业版", action = "app", param = "upgrade" },
                imageUrl = ""
            };
            map["member.paid.expiring"] = new DesktopNoticeEventItem
            {
                id = "member.paid.expiring",
                enabled = false,
                title = "{档位}会员即将到期",
                body = "您的{档位}会员将于 {到期日期} 到期，还剩 {X} 天，对应功能即将暂停。",
                primary = new DesktopNoticePrimaryButton { text = "立即续费", action = "app", param = "renew" },
                imageUrl = ""
            };
            map["member.paid.expired"] = new DesktopNoticeEventItem
            {
                id = "member.paid.expired",
                enabled = false,
                title = "{档位}会员已过期",
                body = "您的{档位}会员已于 {到期日期} 到期，当前已切回免费版，续费后立即恢复。",
                primary = new DesktopNoticePrimaryButton { text = "立即续费", action = "app", param = "renew" },
                imageUrl = ""
            };

            return map;
        }
    }
}
