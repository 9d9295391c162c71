// Stand-in for the game's server: stamina bought with gold and stamina paid for an ad video.
using ProtoCode;

namespace GameServer
{
    public partial class Server
    {
        public const int k_error_no_money = 1011;

        /// <summary>
        /// Buys nextGotVit stamina for nextCostSc gold, at most maxCanBuyCount times.
        /// </summary>
        void GetVitality(Session s)
        {
            Role role = RoleOf(s);
            Log("<- GetVitality role " + (role == null ? "none" : role.roleID.ToString()));
            if (role == null)
            {
                PushError(s, k_error_role_mismatch);
                return;
            }
            if (role.hasBuyCount >= maxCanBuyCount)
            {
                PushError(s, NetMessageInfoDefine.unknown_error);
                return;
            }
            if (role.gold < nextCostSc)
            {
                PushError(s, k_error_no_money);
                return;
            }
            role.gold -= nextCostSc;
            role.hasBuyCount++;
            SetVitality(role, UpdateVitality(role) + nextGotVit);
            Push(s, ProtocolCommand.protobuf_GetVitality, new S2CBuyVitality { vitality = role.vitality, hasBuyCount = role.hasBuyCount, nextCostSc = nextCostSc, nextGotVit = nextGotVit });
        }

        /// <summary>
        /// A video asked for: type 3 is the stamina panel's, s_videoADPointVitality stamina up to
        /// s_videoADCountVitality videos, sent as an UpdateVitality push. The result screen's: type 1
        /// gold (s_videoADGoldGameReslutS, pushed as props), type 4 stamina (s_videoADPointResult); the Title's: type 2
        /// gold (s_videoADTitleS); each answered first with an empty UnityAD reply.
        /// </summary>
        void UnityAD(Session s, C2SSeeUnityAd m)
        {
            Role role = RoleOf(s);
            Log("<- UnityAD type " + m.type);
            if (role == null)
            {
                PushError(s, k_error_role_mismatch);
                return;
            }
            if (m.type == 1 || m.type == 2)
            {
                role.gold += (int)ad[m.type == 2 ? "s_videoADTitleS" : "s_videoADGoldGameReslutS"];
                Push(s, ProtocolCommand.protobuf_UnityAD, null);
                S2CUpProps props = new S2CUpProps();
                props.prop.Add(new PropInfo { index = k_prop_gold, value = role.gold });
                Push(s, ProtocolCommand.protobuf_UpProps, props);
                return;
            }
            if (m.type == 4)
            {
                SetVitality(role, UpdateVitality(role) + (int)ad["s_videoADPointResult"]);
                Push(s, ProtocolCommand.protobuf_UnityAD, null);
                Push(s, ProtocolCommand.protobuf_UpdateVitality, new S2CUpVit { vit = role.vitality });
                return;
            }
            if (m.type != 3)
            {
                return;
            }
            if (role.adSeeCount >= (int)ad["s_videoADCountVitality"])
            {
                PushError(s, NetMessageInfoDefine.unknown_error);
                return;
            }
            role.adSeeCount++;
            SetVitality(role, UpdateVitality(role) + (int)ad["s_videoADPointVitality"]);
            Push(s, ProtocolCommand.protobuf_UpdateVitality, new S2CUpVit { vit = role.vitality });
        }
    }
}
