/*
 * Registers the packaging plugin with an empty Init, and lets AuthorityHelper.PluginAuth decide
 * verification.
 */
using DalnoLin.Core;
using DalnoLin.OutputWorkSpaceDB.Classes;

namespace DalnoLin.OutputWorkSpaceDB
{
    [PluginAttr("项目打包","项目打包")]
    public class OutputPlugin : _Plugin
    {
        public override void Init()
        {
        }

        public override bool Verification()
        {
            return AuthorityHelper.PluginAuth();
        }
    }
}
