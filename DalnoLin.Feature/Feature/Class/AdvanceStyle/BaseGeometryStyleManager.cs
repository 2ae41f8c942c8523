/*
 * Holds the feature being styled and a list of per-kind controllers, and forwards each request to
 * the controller whose GeometryTypeName equals CurrentTypeName. SetQuickSettingPnl sets
 * CurrentTypeName, so it has to run before the attachment and quick-panel update calls that look
 * the controller up by that name. The three attachment methods log and swallow any exception,
 * including the one First throws when no name matches. GetFeatureGeometryTypeName maps the other
 * way, from a feature to the first controller that claims it.
 */
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using GeoScene.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Core.Scene.FeatureAnalysis.UserDefine;
using DalnoLin.Feature.Class.TemplateStyle;
using FileInfo = System.IO.FileInfo;

namespace DalnoLin.Feature.Class.AdvanceStyle;

public abstract class BaseGeometryStyleManager
{

    public BaseGeometryStyleManager(GSOFeature _feature)
    {
        CurGSOFeature = _feature;
    }
    public GSOFeature CurGSOFeature { get; set; }

    public TemplateInfo TemplateInfo { get; set; }
    /// <summary>
    /// 当前类型名称
    /// </summary>
    public abstract string CurrentTypeName { get; set; }
    /// <summary>
    /// 模板样式类型
    /// </summary>
    public abstract TemplateType templateStyleType { get; }
    /// <summary>
    /// 快捷样式设置面板
    /// </summary>
    public abstract Control QuickStyleSettingPnl { get; set; }
    /// <summary>
    /// 几何类型集合
    /// </summary>
    public abstract List<BaseGeometryCtrls> ControlCtrls { get; set; }

    /// <summary>
    /// 获取文件集合
    /// </summary>
    /// <param name="feature"></param>
    public virtual List<FileInfo> AttachmentFileInfos(GSOFeature feature = null)
    {
        try
        {
            // With no controller named CurrentTypeName, First throws and the catch returns an
            // empty list; the same catch also absorbs a failure inside the controller, discarding
            // any files it had already gathered.
            BaseGeometryCtrls ctrls = ControlCtrls.Where(a => a.GeometryTypeName.Equals(CurrentTypeName)).First();
            return ctrls.GetAttachmentFileInfos(feature);
        }
        catch (Exception ex)
        {
            GarneVex.Instance.LogManager.Logger.Error(ex);
            return new List<FileInfo>();
        }
    }

    /// <summary>
    /// 刷新文件引用信息
    /// </summary>
    /// <param name="arg1"></param>
    /// <param name="feature"></param>
    public virtual void UpdateFileInfo(string arg1, GSOFeature feature)
    {
        try
        {
            BaseGeometryCtrls ctrls = ControlCtrls.Where(a => a.GeometryTypeName.Equals(CurrentTypeName)).First();
            ctrls.UpdateFileInfo(arg1, feature);
        }
        catch (Exception ex)
        {
            GarneVex.Instance.LogManager.Logger.Error(ex);
        }
    }

    /// <summary>
    /// 保存特征附件到指定目录
    /// </summary>
    /// <param name="dirPath"></param>
    /// <param name="feature"></param>
    public virtual void SaveFeatureAttachmentFile(string dirPath, GSOFeature feature)
    {
        try
        {
            BaseGeometryCtrls ctrls = ControlCtrls.Where(a => a.GeometryTypeName.Equals(CurrentTypeName)).First();
            ctrls.SaveFeatureAttachmentFile(dirPath, feature);
        }
        catch (Exception ex)
        {
            GarneVex.Instance.LogManager.Logger.Error(ex);
        }
    }

    /// <summary>
    /// List order decides ties: the point and label controllers both report the manager's current
    /// feature type, so with the default check the one that comes first in ControlCtrls wins.
    /// </summary>
    public virtual string GetFeatureGeometryTypeName(GSOFeature feature)
    {
        foreach (BaseGeometryCtrls ctrls in ControlCtrls)
        {
            if (ctrls.IsMatchingType(feature))
            {
                return ctrls.GeometryTypeName;
            }
        }
        // An empty name matches no controller, so passing it to SetQuickSettingPnl changes
        // CurrentTypeName but leaves the panel as it was.
        return "";
    }

    public virtual void SetQuickSettingPnl(GSOFeature _feature, string kind)
    {
        CurrentTypeName = kind;
        foreach (BaseGeometryCtrls ctrls in ControlCtrls)
        {
            if (ctrls.GeometryTypeName.Equals(CurrentTypeName))
            {
                // The panel is replaced only when a controller matches; otherwise the previous
                // panel stays even though CurrentTypeName has already changed.
                QuickStyleSettingPnl = ctrls.CreateQuickPnl(_feature);
                break;
            }
        }
    }

    public virtual void UpdateQuickSettingPnl(GSOStyle style)
    {
        foreach (BaseGeometryCtrls ctrls in ControlCtrls)
        {
            if (ctrls.GeometryTypeName.Equals(CurrentTypeName))
            {
                // With no matching controller nothing is refreshed.
                ctrls.UpdateQuickPnl(style);
                break;
            }
        }
    }
}
