/*
 * Txe3DTileModel only stores the native model pointer given to its internal constructor and never
 * frees it.
 */
namespace DalnoLin.Scene
{
    public partial class Txe3DTileModel
    {
        private unsafe txe.Pick3DTileModel* _3DTileModel;

        /// <summary>
        /// 构造函数
        /// </summary>
        internal unsafe Txe3DTileModel(txe.Pick3DTileModel* model)
        {
            _3DTileModel = model;
        }
    }

}
