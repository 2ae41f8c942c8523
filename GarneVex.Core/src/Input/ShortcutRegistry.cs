/*
 * Keeps a table of shortcut command definitions plus per-user gesture overrides, and resolves each
 * command's effective gesture, with a non-empty override winning over the default. It reports
 * commands that share a gesture and saves or restores overrides through a KeyValueInfo document.
 * It also routes WinForms key events to the matching command. Both dictionaries are
 * case-insensitive and guarded by one lock, and the public readers return copies. Scene-only
 * commands are left out of conflict checks, saving and dispatch. Overrides can be loaded before
 * definitions exist, but saving writes only overrides for commands registered at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using GarneVex.Core.Classes;

namespace GarneVex.Core.Input
{
    /// <summary>
    /// 快捷键注册表（线程安全写入；读快照）。
    /// </summary>
    public sealed class ShortcutRegistry
    {
        /// <summary>
        /// One lock guards both dictionaries; every instance member that touches them takes it, and
        /// the static helpers touch neither.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Keyed by CommandId ignoring case, so registering "Save" after "save" replaces the
        /// earlier definition.
        /// </summary>
        private readonly Dictionary<string, ShortcutCmd> _definitions = new Dictionary<string, ShortcutCmd>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Writers here only ever store non-empty gestures; SetUserOverride does not check
        /// definitions, so entries can exist for IDs that are not registered.
        /// </summary>
        private readonly Dictionary<string, ShortcutGesture> _userOverrides = new Dictionary<string, ShortcutGesture>(StringComparer.OrdinalIgnoreCase);

        public IReadOnlyDictionary<string, ShortcutCmd> Definitions
        {
            get
            {
                lock (_lock)
                {
                    // Returns a copy so callers can enumerate while Register or Unregister run;
                    // the ShortcutCmd objects themselves are shared, not copied.
                    return new Dictionary<string, ShortcutCmd>(_definitions, StringComparer.OrdinalIgnoreCase);
                }
            }
        }

        public void Register(ShortcutCmd definition)
        {
            // A null definition or a blank ID throws ArgumentException; a repeated ID overwrites
            // the old definition but keeps any override already stored for it.
            if (definition == null || string.IsNullOrWhiteSpace(definition.CommandId))
                throw new ArgumentException("CommandId required", nameof(definition));

            lock (_lock)
            {
                _definitions[definition.CommandId] = definition;
            }
        }

        public void Unregister(string commandId)
        {
            if (string.IsNullOrEmpty(commandId)) return;
            lock (_lock)
            {
                // Dropping the override as well means a later re-registration of the same ID
                // starts from its default, not an old user gesture.
                _definitions.Remove(commandId);
                _userOverrides.Remove(commandId);
            }
        }

        /// <summary>当前实际使用的手势：用户覆盖优先，否则 Default。</summary>
        public ShortcutGesture GetEffectiveGesture(string commandId)
        {
            lock (_lock)
            {
                // An unregistered ID yields the default gesture value even if an override is
                // stored under it.
                if (!_definitions.TryGetValue(commandId, out var d))
                    return default;
                if (_userOverrides.TryGetValue(commandId, out var o) && !o.IsEmpty)
                    return o;
                return d.DefaultGesture;
            }
        }

        public void SetUserOverride(string commandId, ShortcutGesture gesture)
        {
            lock (_lock)
            {
                // An empty gesture acts as a reset: the override is removed and the command falls
                // back to its default.
                if (gesture.IsEmpty)
                    _userOverrides.Remove(commandId);
                else
                    _userOverrides[commandId] = gesture;
            }
        }

        public void ClearUserOverrides()
        {
            lock (_lock)
            {
                _userOverrides.Clear();
            }
        }

        /// <summary>当前生效的全部快捷键（用于冲突校验）。</summary>
        public Dictionary<string, ShortcutGesture> GetAllEffectiveGestures()
        {
            lock (_lock)
            {
                var map = new Dictionary<string, ShortcutGesture>(StringComparer.OrdinalIgnoreCase);
                foreach (var kv in _definitions)
                {
                    // Scene-only commands are skipped, so they never appear in conflict reports;
                    // commands with neither an override nor a default are omitted as well.
                    if (kv.Value.SceneControlOnly)
                        continue;
                    if (_userOverrides.TryGetValue(kv.Key, out var o) && !o.IsEmpty)
                        map[kv.Key] = o;
                    else if (!kv.Value.DefaultGesture.IsEmpty)
                        map[kv.Key] = kv.Value.DefaultGesture;
                }

                return map;
            }
        }

        public static List<ShortcutConflict> ValidateUniqueness(IEnumerable<KeyValuePair<string, ShortcutGesture>> bindings)
        {
            // Groups command IDs by gesture fingerprint, compared ordinally and case-sensitively.
            // Example: {A: Ctrl+S, B: Ctrl+S, C: F5} gives one group for Ctrl+S holding [A, B] and
            // one for F5 holding [C], and only the first becomes a conflict.
            var groups = new Dictionary<string, List<string>>(StringComparer.Ordinal);
            foreach (var kv in bindings)
            {
                if (kv.Value.IsEmpty)
                    continue;
                var fp = kv.Value.Fingerprint;
                if (!groups.TryGetValue(fp, out var list))
                {
                    list = new List<string>();
                    groups[fp] = list;
                }

                list.Add(kv.Key);
            }

            var conflicts = new List<ShortcutConflict>();
            // Only groups holding two or more IDs are reported; a key repeated in the input is
            // counted and listed twice.
            foreach (var kv in groups.Where(x => x.Value.Count > 1))
            {
                conflicts.Add(new ShortcutConflict { Fingerprint = kv.Key, CommandIds = kv.Value.ToList() });
            }

            return conflicts;
        }

        public List<ShortcutConflict> ValidateCurrentEffectiveUniqueness()
        {
            return ValidateUniqueness(GetAllEffectiveGestures());
        }

        /// <summary>
        /// 检查应用侧快捷键是否与球体侧当前注册的临时快捷手势重复，返回中文提示。
        /// </summary>
        public static List<string> DescribeCollisionsWithSceneGestures(
            IEnumerable<KeyValuePair<string, ShortcutGesture>> appGestures,
            IEnumerable<ShortcutGesture> sceneGestures)
        {
            // Only non-empty scene gestures are indexed. Each non-empty app gesture whose
            // fingerprint matches any of them produces one message.
            var sceneFps = new HashSet<string>(sceneGestures.Where(g => !g.IsEmpty).Select(g => g.Fingerprint));
            var msgs = new List<string>();
            foreach (var kv in appGestures)
            {
                if (kv.Value.IsEmpty)
                    continue;
                if (sceneFps.Contains(kv.Value.Fingerprint))
                    msgs.Add($"{kv.Key} ({ShortcutGestureParser.ToDisplayString(kv.Value)}) 与球体当前注册的临时快捷键可能重复。");
            }

            return msgs;
        }

        public static string FormatConflictsForMessage(IEnumerable<ShortcutConflict> conflicts)
        {
            // Null or empty input gives an empty string; otherwise there is one line per conflict,
            // each a fixed prefix followed by the IDs joined with an ideographic comma.
            if (conflicts == null) return "";
            var list = conflicts.ToList();
            if (list.Count == 0) return "";
            return string.Join(Environment.NewLine,
                list.Select(x => "以下命令使用了相同快捷键：" + string.Join("、", x.CommandIds)));
        }

        public void LoadFromKeyValueInfo(KeyValueInfo info)
        {
            // A missing document or binding list leaves overrides untouched. Otherwise every
            // override is cleared first, so commands absent from the document revert to their
            // defaults.
            if (info?.Bindings == null) return;
            lock (_lock)
            {
                _userOverrides.Clear();
            }

            // Each binding takes the lock separately through SetUserOverride; a later binding for
            // the same ID, ignoring case, replaces an earlier one.
            foreach (var item in info.Bindings)
            {
                ApplyBindingToOverrides(item);
            }
        }

        private void ApplyBindingToOverrides(KeyShortcutBinding item)
        {
            if (string.IsNullOrWhiteSpace(item?.CommandId)) return;
            // Blank text passes the default gesture value, which SetUserOverride removes from the
            // overrides when it reports IsEmpty.
            if (string.IsNullOrWhiteSpace(item.ShortcutText))
            {
                SetUserOverride(item.CommandId, default);
                return;
            }

            // Text that fails to parse or parses to an empty gesture is ignored, so after
            // LoadFromKeyValueInfo's clear that command uses its default.
            if (ShortcutGestureParser.TryParse(item.ShortcutText.Trim(), out var g, out _) && !g.IsEmpty)
            {
                SetUserOverride(item.CommandId, g);
            }
        }

        public void MergeUserOverridesIntoKeyValueInfoDocument(KeyValueInfo info)
        {
            if (info.Bindings == null)
                info.Bindings = new List<KeyShortcutBinding>();

            var registeredIds = new List<string>();
            var snapshot = new Dictionary<string, ShortcutGesture>();
            lock (_lock)
            {
                // Both lists are snapshotted under the lock so the document edits below run
                // without holding it.
                registeredIds = _definitions.Where(kv => !kv.Value.SceneControlOnly).Select(kv => kv.Key).ToList();
                snapshot = _userOverrides.ToDictionary(x => x.Key, x => x.Value, StringComparer.OrdinalIgnoreCase);
            }

            // Removes every existing binding for a registered, non-scene command, ignoring case;
            // bindings for unknown IDs or scene-only commands stay as they are.
            info.Bindings.RemoveAll(x =>
                !string.IsNullOrEmpty(x.CommandId) &&
                registeredIds.Any(r => string.Equals(r, x.CommandId, StringComparison.OrdinalIgnoreCase)));

            // Overrides are written back sorted by ID, so the saved order does not depend on
            // dictionary order.
            foreach (var kv in snapshot.OrderBy(x => x.Key, StringComparer.OrdinalIgnoreCase))
            {
                if (kv.Value.IsEmpty)
                    continue;

                ShortcutCmd cm;
                // Reads the current definition, which can differ from the snapshot if the command
                // was unregistered in between; overrides without a registered, non-scene command
                // are not written.
                lock (_lock)
                {
                    _definitions.TryGetValue(kv.Key, out cm);
                }

                if (cm == null || cm.SceneControlOnly)
                    continue;

                info.Bindings.Add(new KeyShortcutBinding
                {
                    CommandId = kv.Key,
                    ShortcutText = ShortcutGestureParser.ToDisplayString(kv.Value)
                });
            }
        }

        /// <summary>
        /// Checks a proposal against the whole registry without changing any state; the returned
        /// conflict list is never null.
        /// </summary>
        public bool TryValidateProposedMap(Dictionary<string, ShortcutGesture> map, out List<ShortcutConflict> conflicts)
        {
            conflicts = ValidateUniqueness(BuildMergedMapFromProposed(map));
            return conflicts.Count == 0;
        }

        private Dictionary<string, ShortcutGesture> BuildMergedMapFromProposed(Dictionary<string, ShortcutGesture> map)
        {
            map = map ?? new Dictionary<string, ShortcutGesture>(StringComparer.OrdinalIgnoreCase);
            var merged0 = new Dictionary<string, ShortcutGesture>(StringComparer.OrdinalIgnoreCase);
            lock (_lock)
            {
                foreach (var kv in _definitions)
                {
                    if (kv.Value.SceneControlOnly)
                        continue;

                    ShortcutGesture eff;
                    // A proposed entry wins, and a proposed empty gesture means reset to default
                    // even when an override is stored; IDs absent from the map keep their stored
                    // override or default. Example: with a stored override X→Ctrl+K, the proposal
                    // {X: empty} gives X its default, while {} keeps Ctrl+K.
                    if (map.TryGetValue(kv.Key, out var p))
                        eff = p.IsEmpty ? kv.Value.DefaultGesture : p;
                    else
                    {
                        eff = _userOverrides.TryGetValue(kv.Key, out var o) && !o.IsEmpty ? o : kv.Value.DefaultGesture;
                    }

                    // Commands left with no gesture are omitted so they cannot collide with
                    // anything.
                    if (!eff.IsEmpty)
                        merged0[kv.Key] = eff;
                }
            }

            return merged0;
        }

        public bool TryApplyUserGestureMap(Dictionary<string, ShortcutGesture> map, out List<ShortcutConflict> conflicts)
        {
            map = map ?? new Dictionary<string, ShortcutGesture>(StringComparer.OrdinalIgnoreCase);
            var merged = BuildMergedMapFromProposed(map);
            // The whole merged map is validated before anything is written, so a conflicting
            // proposal leaves every override unchanged.
            conflicts = ValidateUniqueness(merged);
            if (conflicts.Count > 0)
                return false;

            lock (_lock)
            {
                var ids = _definitions.Keys.ToList();
                foreach (var id in ids)
                {
                    if (_definitions[id].SceneControlOnly)
                        continue;

                    // Only IDs named in the map change; every other command keeps its current
                    // override.
                    if (!map.TryGetValue(id, out var want))
                        continue;

                    var defG = _definitions[id].DefaultGesture;
                    // Choosing the default or clearing removes the override instead of storing a
                    // copy, so only real differences persist and a later re-registered default
                    // shows through.
                    if (want.IsEmpty || want.Equals(defG))
                        _userOverrides.Remove(id);
                    else
                        _userOverrides[id] = want;
                }
            }

            return true;
        }

        public bool TryDispatch(KeyEventArgs e, Control focusedControl)
        {
            if (e == null)
                return false;

            // Keys that give an empty gesture are never dispatched.
            var gesture = ShortcutGesture.FromKeyEvent(e);
            if (gesture.IsEmpty)
                return false;

            var textInput = IsSingleLineTextInput(focusedControl);

            ShortcutCmd match = null;
            lock (_lock)
            {
                // If several commands share the gesture, only the first one in dictionary
                // enumeration order that passes the checks runs.
                foreach (var cmd in _definitions.Values)
                {
                    var effectiveGesture = !_userOverrides.TryGetValue(cmd.CommandId, out var o) || o.IsEmpty
                        ? cmd.DefaultGesture
                        : o;
                    if (effectiveGesture.IsEmpty || cmd.SceneControlOnly)
                        continue;

                    if (effectiveGesture != gesture)
                        continue;

                    // While a single-line text input has focus, only commands flagged
                    // AllowWhenTextFocused may match.
                    if (textInput && !cmd.AllowWhenTextFocused)
                        continue;

                    match = cmd;
                    break;
                }
            }

            if (match == null)
                return false;

            // CanExecute and Execute run after the lock is released, so command code does not
            // block other threads using the registry. A refusal from CanExecute returns false, but
            // a match with no Execute delegate still returns true.
            if (match.CanExecute != null && !match.CanExecute())
                return false;

            match.Execute?.Invoke();
            return true;
        }

        private static bool IsSingleLineTextInput(Control focused)
        {
            if (focused == null)
                return false;
            // Walks from the focused control up through its parents, so a control nested inside a
            // single-line TextBoxBase also counts; a multiline box does not stop the walk.
            for (var c = focused; c != null; c = c.Parent)
            {
                if (c is TextBoxBase tb && !tb.Multiline)
                    return true;
            }

            return false;
        }
    }
}
