/*
 * Extends the base configuration manager's InitConfig by registering four more function-permission
 * entries with the authority object, then adjusts two of them according to the user's VIP type.
 * The base setup runs first, the entries are built and appended in a fixed sequence, and the VIP
 * tailoring is applied afterwards to the same local instances.
 */
using System.Collections.Generic;
using GarneVex.Authentication.Class.Config;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Authentication.Class.Custom.Config
{
    public class Tx5CusConfigMgr : CusConfigMgr
    {
        public Tx5CusConfigMgr(IAuthentication customAuthority) : base(customAuthority)
        {

        }

        protected override void InitConfig()
        {
            // Runs first so that the base entries are in place before these four are appended.
            base.InitConfig();

            DataAddTypeAuth dataAddTypeAuth = new DataAddTypeAuth()
            {
                Value = false,
                Enable = true,
                Name = "加载数据类型"
            };
            authority.AppendFuncitionDics(dataAddTypeAuth);

            ActionAuth actionAuth = new ActionAuth
            {
                Value = false,
                Enable = true,
                Name = "Action的功能权限"
            };
            authority.AppendFuncitionDics(actionAuth);

            LayerCountAuth numAuth = new LayerCountAuth()
            {
                Value = true,
                Enable = true,
                Name = "图层数量控制"
            };
            authority.AppendFuncitionDics(numAuth);

            // This is the only entry of the four whose constructor takes the authority object.
            OutPutHigPicAuth highPicAuth = new OutPutHigPicAuth(authority)
            {
                Value = true,
                Enable = true,
                Name = "高清出图倍数"
            };
            authority.AppendFuncitionDics(highPicAuth);

            // If the license is absent or not a CustomUserLicense, the file types and layer limit
            // are left as constructed.
            var license = authority?.UserLicense as CustomUserLicense;
            if (license != null)
            {
                var vipType = license.VipType;
                // AddRange appends .fbx and .skp to whatever the list already holds, and only for
                // these three VIP types.
                if (vipType == EnumVipType.None || vipType == EnumVipType.Viptype_2|| vipType == EnumVipType.Viptype_5)
                {
                    dataAddTypeAuth.DataTypes.AddRange( new List<string>() { ".fbx", ".skp" });
                }
                // None gives 10 layers and Viptype_5 gives 20; Viptype_2 or any other type gets
                // int.MaxValue, which is effectively no cap.
                if (vipType == EnumVipType.None)
                    numAuth.MaxLayerCount = 10;
                else if (vipType == EnumVipType.Viptype_5)
                    numAuth.MaxLayerCount = 20;
                else 
                    numAuth.MaxLayerCount = int.MaxValue;
            }
        }
    }
}
