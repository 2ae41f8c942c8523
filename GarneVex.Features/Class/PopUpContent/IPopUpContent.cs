/*
 * Contract for a feature's popup content: order and name, the described feature, a parsed HTML
 * document, and the bubble, popup and hover controls. It also covers window size choices, content
 * flags, and description analyse, load, save-with-size and clear operations.
 */
using DalnoLin.Data;
using AngleSharp.Html.Dom;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GarneVex.Features.Class.PopupContent
{
    public interface IPopUpContent
    {
        int Index { get; }

        string Name { get; }
        Feature Fture { get; set; }

        string Identificatiom { get; }
        AngleSharp.Html.Dom.IHtmlDocument HtmlDoc { get; }

        //当鼠标悬停于气泡内容时显示在右上角的控件（TxForm）
        Control TopRightControl { get; }
        Control BubbleControl { get; }
        Control PopUpControl { get; }
        List<WindowSize> WindowSizes { get; }

        bool WindowSizeSetShow { get; }

        bool HasContent { get; }
        bool ContentChanged { get; }

        void AnalysisDescription();

        void LoadDescription();

        void SaveDescription(int width, int height, string windowSizeName);

        void Clear();
    }
}
