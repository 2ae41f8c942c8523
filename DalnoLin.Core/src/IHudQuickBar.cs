using System.Windows.Forms;

namespace DalnoLin.Core
{
    public interface IHudQuickBar
    {
        /// <summary>
        /// 地球控件
        /// </summary>
        SceneControl GlobeControl { get; set; }

        /// <summary>
        /// Takes the SceneControl the bar belongs to, the same type as GlobeControl.
        /// </summary>
        void Init(SceneControl sceneControl);

        /// <summary>
        /// 通过名称获取按钮
        /// </summary>
        /// <param name="name"></param>
        IHudButton GetButtonByNmae(string name);
    }
}
