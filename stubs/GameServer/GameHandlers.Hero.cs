// Stand-in game/battle server: the hero screen (equip), its shops and buying (for oneself or a
// friend), the spar exchange, finished guides and the battle options.
using System.Collections.Generic;
using System.Linq;
using protocol;

namespace GameServer
{
    public static partial class GameHandlers
    {
        /// <summary>
        /// The price of a row of a base table (HeroBaseVo, HeroSkinBaseVo, ToolBaseVo,
        /// DecorateSkinBaseVo) in that currency: CostNum or CostNum2 by the matching CostType(2);
        /// 0 when the row is not sold for it.
        /// </summary>
        private static int price(string vo, int id, ITEM_TYPE costType)
        {
            Dictionary<string, string> row = World.table(vo)[id];
            if (row["CostType"] == ((int)costType).ToString())
            {
                return int.Parse(row["CostNum"]);
            }
            string type2;
            return row.TryGetValue("CostType2", out type2) && type2 == ((int)costType).ToString() ? int.Parse(row["CostNum2"]) : 0;
        }

        /// <summary>
        /// Pays num of a priced row, or refuses the request (money short, or not sold for that
        /// currency); false when refused.
        /// </summary>
        private static bool payFor(Session session, Message msg, CommonUpdate update, string vo, int id, ITEM_TYPE costType, int num)
        {
            int cost = price(vo, id, costType) * num;
            if (cost <= 0 || !session.account.pay(update, costType, cost))
            {
                refuse(session, msg, ERR_MONEY_SHORT);
                return false;
            }
            return true;
        }

        /// <summary>
        /// No answer class: the client sets its current hero itself.
        /// </summary>
        private static void heroEquip(World world, Session session, Message msg)
        {
            int heroId = msg.request.heroEquipRequest.heroId;
            if (session.account.heroes.Any(h => h.HeroId == heroId))
            {
                session.account.curHeroId = heroId;
            }
            session.reply(msg, new Response());
        }

        private static void skinEquip(World world, Session session, Message msg)
        {
            int skinId = msg.request.skinEquipRequest.skinId;
            Response response = new Response();
            response.skinEquipResponse = new SkinEquipResponse();
            CommonHero hero = session.account.heroes.Find(h => h.HeroId == World.cell("HeroSkinBaseVo", skinId, "HeroId"));
            if (hero != null && session.account.skins.Any(s => s.SkinId == skinId && s.IsBuy))
            {
                hero.SkinId = skinId;
                response.skinEquipResponse.heroListUpdate.Add(hero);
            }
            session.reply(msg, response);
        }

        /// <summary>
        /// Puts an owned tool in a bar slot; a tool already on the bar leaves its old slot.
        /// </summary>
        private static void toolEquip(World world, Session session, Message msg)
        {
            ToolEquipRequest request = msg.request.toolEquipRequest;
            List<int> grids = session.account.toolGrids;
            if (request.toolBarIndex >= 0 && request.toolBarIndex < grids.Count
                && session.account.itemCount(ITEM_TYPE.TOOL, request.toolId) > 0)
            {
                for (int i = 0; i < grids.Count; i++)
                {
                    if (grids[i] == request.toolId)
                    {
                        grids[i] = 0;
                    }
                }
                grids[request.toolBarIndex] = request.toolId;
            }
            Response response = new Response();
            response.toolEquipResponse = new ToolEquipResponse();
            response.toolEquipResponse.grids.AddRange(grids);
            session.reply(msg, response);
        }

        private static void toolUnEquip(World world, Session session, Message msg)
        {
            int index = msg.request.toolUnEquipRequest.toolBarIndex;
            List<int> grids = session.account.toolGrids;
            if (index >= 0 && index < grids.Count)
            {
                grids[index] = 0;
            }
            Response response = new Response();
            response.toolUnEquipResponse = new ToolUnEquipResponse();
            response.toolUnEquipResponse.grids.AddRange(grids);
            session.reply(msg, response);
        }

        /// <summary>
        /// Wears an owned decoration; the other one of its type comes off. The answer holds both.
        /// </summary>
        private static void decorSkinEquip(World world, Session session, Message msg)
        {
            int id = msg.request.decorSkinEquipRequest.decorSkinId;
            Response response = new Response();
            response.decorSkinEquipResponse = new DecorSkinEquipResponse();
            List<CommonDecorSkin> decors = session.account.decorSkins;
            if (decors.Any(d => d.DecorSkinId == id))
            {
                int type = World.cell("DecorateSkinBaseVo", id, "Type");
                foreach (CommonDecorSkin decor in decors.Where(d => World.cell("DecorateSkinBaseVo", d.DecorSkinId, "Type") == type))
                {
                    decor.IsEquip = decor.DecorSkinId == id;
                    response.decorSkinEquipResponse.commonDecorSkinList.Add(decor);
                }
            }
            session.reply(msg, response);
        }

        /// <summary>
        /// Closing the hero screen: a player in a team shows the team the hero and tools now chosen.
        /// </summary>
        private static void battleOptionChange(World world, Session session, Message msg)
        {
            Account account = session.account;
            if (account.team != null)
            {
                TeamUser teamUser = account.team.find(account.uid);
                if (teamUser != null)
                {
                    teamUser.user.battleData = account.battleData();
                    world.pushTeamList(account.team);
                }
            }
            session.reply(msg, new Response());
        }

        /// <summary>
        /// A finished guide is kept and sent back at the next login.
        /// </summary>
        private static void markSet(World world, Session session, Message msg)
        {
            int key = msg.request.markSetRequest.key;
            if (!session.account.marks.Contains(key))
            {
                session.account.marks.Add(key);
            }
            Response response = new Response();
            response.markSetResponse = new MarkSetResponse();
            response.markSetResponse.key = key;
            session.reply(msg, response);
        }

        /// <summary>
        /// How many of each spar shop row the player has bought.
        /// </summary>
        private static void sparShopGet(World world, Session session, Message msg)
        {
            Response response = new Response();
            response.sparShopGetResponse = new SparShopGetResponse();
            foreach (int id in session.account.sparBought.Keys)
            {
                response.sparShopGetResponse.list.Add(session.account.sparShopItem(id));
            }
            session.reply(msg, response);
        }

        /// <summary>
        /// num times a spar shop row: refused past its LimitNum or when the spar is short.
        /// </summary>
        private static void sparShopBuy(World world, Session session, Message msg)
        {
            SparShopBuyRequest request = msg.request.sparShopBuyRequest;
            Account account = session.account;
            Dictionary<string, string> row = World.table("SparShopBaseVo")[request.id];
            if (request.num <= 0 || account.sparShopItem(request.id).num + request.num > int.Parse(row["LimitNum"]))
            {
                refuse(session, msg, ERR_NOT_REACHED);
                return;
            }
            Response response = new Response();
            response.sparShopBuyResponse = new SparShopBuyResponse();
            CommonUpdate update = response.sparShopBuyResponse.commonUpdate = new CommonUpdate();
            if (!account.pay(update, (ITEM_TYPE)int.Parse(row["CostType"]), int.Parse(row["CostNum"]) * request.num))
            {
                refuse(session, msg, ERR_MONEY_SHORT);
                return;
            }
            account.give(update, (ITEM_TYPE)int.Parse(row["Type"]), int.Parse(row["TypeId"]), int.Parse(row["Num"]) * request.num);
            account.sparBought[request.id] = account.sparShopItem(request.id).num + request.num;
            response.sparShopBuyResponse.list.Add(account.sparShopItem(request.id));
            session.reply(msg, response);
        }

        /// <summary>
        /// A hero, paid in the asked currency, comes with its first skin.
        /// </summary>
        private static void heroBuy(World world, Session session, Message msg)
        {
            HeroBuyRequest request = msg.request.heroBuyRequest;
            Response response = new Response();
            response.heroBuyResponse = new HeroBuyResponse();
            CommonUpdate update = response.heroBuyResponse.commonUpdate = new CommonUpdate();
            if (!payFor(session, msg, update, "HeroBaseVo", request.heroId, request.costItemType, 1))
            {
                return;
            }
            session.account.give(update, ITEM_TYPE.HERO, request.heroId, 1);
            CommonHero hero = session.account.heroes.Find(h => h.HeroId == request.heroId);
            session.account.give(update, ITEM_TYPE.SKIN, hero.SkinId, 1);
            response.heroBuyResponse.heroListUpdate.Add(hero);
            session.reply(msg, response);
        }

        private static void skinBuy(World world, Session session, Message msg)
        {
            SkinBuyRequest request = msg.request.skinBuyRequest;
            Response response = new Response();
            response.skinBuyResponse = new SkinBuyResponse();
            CommonUpdate update = response.skinBuyResponse.commonUpdate = new CommonUpdate();
            if (payFor(session, msg, update, "HeroSkinBaseVo", request.skinId, request.costItemType, 1))
            {
                session.account.give(update, ITEM_TYPE.SKIN, request.skinId, 1);
                session.reply(msg, response);
            }
        }

        /// <summary>
        /// Tools have one price (ToolBaseVo CostType), toolNum times.
        /// </summary>
        private static void toolBuy(World world, Session session, Message msg)
        {
            ToolBuyRequest request = msg.request.toolBuyRequest;
            Response response = new Response();
            response.toolBuyResponse = new ToolBuyResponse();
            CommonUpdate update = response.toolBuyResponse.commonUpdate = new CommonUpdate();
            ITEM_TYPE costType = (ITEM_TYPE)World.cell("ToolBaseVo", request.toolId, "CostType");
            if (request.toolNum > 0 && payFor(session, msg, update, "ToolBaseVo", request.toolId, costType, request.toolNum))
            {
                session.account.give(update, ITEM_TYPE.TOOL, request.toolId, request.toolNum);
                session.reply(msg, response);
            }
        }

        private static void decorSkinBuy(World world, Session session, Message msg)
        {
            DecorSkinBuyRequest request = msg.request.decorSkinBuyRequest;
            Response response = new Response();
            response.decorSkinBuyResponse = new DecorSkinBuyResponse();
            CommonUpdate update = response.decorSkinBuyResponse.commonUpdate = new CommonUpdate();
            if (payFor(session, msg, update, "DecorateSkinBaseVo", request.decorSkinId, request.costItemType, 1))
            {
                session.account.give(update, ITEM_TYPE.DECOR_SKIN, request.decorSkinId, 1);
                session.reply(msg, response);
            }
        }

        /// <summary>
        /// A present: the buyer pays, the friend (an account of that uid) gets the item, the
        /// buyer's answer holds only the payment.
        /// </summary>
        private static void present(World world, Session session, Message msg, CommonUpdate update, string friendUid, string vo, ITEM_TYPE type, int id, ITEM_TYPE costType, int num, Response response)
        {
            Account friend = world.accountOfUid(friendUid);
            if (friend == null || num <= 0)
            {
                refuse(session, msg, ERR_NOT_REACHED);
                return;
            }
            if (payFor(session, msg, update, vo, id, costType, num))
            {
                friend.give(null, type, id, num);
                session.reply(msg, response);
            }
        }

        private static void skinBuyForFriend(World world, Session session, Message msg)
        {
            SkinBuyForFriendRequest request = msg.request.skinBuyForFriendRequest;
            Response response = new Response();
            response.skinBuyForFriendResponse = new SkinBuyForFriendResponse();
            CommonUpdate update = response.skinBuyForFriendResponse.commonUpdate = new CommonUpdate();
            present(world, session, msg, update, request.friendUid, "HeroSkinBaseVo", ITEM_TYPE.SKIN, request.skinId, request.costItemType, 1, response);
        }

        private static void toolBuyForFriend(World world, Session session, Message msg)
        {
            ToolBuyForFriendRequest request = msg.request.toolBuyForFriendRequest;
            Response response = new Response();
            response.toolBuyForFriendResponse = new ToolBuyForFriendResponse();
            CommonUpdate update = response.toolBuyForFriendResponse.commonUpdate = new CommonUpdate();
            ITEM_TYPE costType = (ITEM_TYPE)World.cell("ToolBaseVo", request.toolId, "CostType");
            present(world, session, msg, update, request.friendUid, "ToolBaseVo", ITEM_TYPE.TOOL, request.toolId, costType, request.toolNum, response);
        }

        private static void decorSkinBuyForFriend(World world, Session session, Message msg)
        {
            DecorSkinBuyForFriendRequest request = msg.request.decorSkinBuyForFriendRequest;
            Response response = new Response();
            response.decorSkinBuyForFriendResponse = new DecorSkinBuyForFriendResponse();
            CommonUpdate update = response.decorSkinBuyForFriendResponse.commonUpdate = new CommonUpdate();
            present(world, session, msg, update, request.friendUid, "DecorateSkinBaseVo", ITEM_TYPE.DECOR_SKIN, request.decorSkinId, request.costItemType, 1, response);
        }
    }
}
