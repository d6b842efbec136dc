// The windows of the Club home base's card, shop, home, academy and tutorial jobs (F-6, F-7, F-13 to F-19): the prefabs
// their controllers instantiate, with the children the code looks up by name. No art: a sprite is a blank placeholder.
using UnityEngine;
using static SceneKit;

public static partial class ClubScenes
{
    static class JobsB
    {
        // Called once from BuildHome, after the window controllers exist.
        public static void Build()
        {
            Set(Gui.GetComponentInChildren<TutorialsGUIControl>(), "tutorialWindow", TutorialWindow());
            Set(Gui.GetComponentInChildren<SelectionGuiControl>(), "selectionWindow", SelectionWindow());
            var drop = Gui.GetComponentInChildren<CardGuiDropAward>();
            Set(drop, "casualCard", WonCard());
            Set(drop, "help", CardsHelp());
            var realShop = Gui.GetComponentInChildren<RealShopGuiControl>();
            Set(realShop, "coinsShop", CoinsShop());
            Set(realShop, "premiumShop", PremiumShop());
            Set(Gui.GetComponentInChildren<ShopGuiControl>(), "shopWindow", ShopWindow());
            Set(Root.GetComponentInChildren<BuildingsControl>(), "homePrefab", Building("building_home"));
            Set(Gui.GetComponentInChildren<PopupsControl>(), "viewHome", Button("popup_home"));
            Set(Gui.GetComponentInChildren<HomeGuiControl>(), "homeWindow", HomeWindow());
            Set(Gui.GetComponentInChildren<AcademyGuiControl>(), "academyWindow", AcademyWindow());
        }

        // A text child that TextSelector fills from the window's LangInit with the key the code gives it.
        static GameObject SelectedText(string name, GameObject parent)
        {
            var go = Text(name, parent);
            Add<TextSelector>(go);
            return go;
        }

        // Prefab: a row of a list window (tk2dUILayout), with the given text children.
        static GameObject Row(string name, params string[] texts)
        {
            var go = Prefab(name);
            Add<tk2dUILayout>(go);
            Add<tk2dSprite>(go);
            foreach (var text in texts) Text(text, go);
            return go;
        }

        // Prefab: the tutorial window (TutorialsGUIControl): the page text and the button to the next page.
        static GameObject TutorialWindow()
        {
            var go = Prefab("tutorialWindow");
            Add<tk2dSprite>(go);
            Add<LangInit>(go);
            Label("character_coach", go);
            Text("text", go);
            ButtonIn("next", go);
            return go;
        }

        // Prefab: the card manager of the recruiting centre (SelectionGuiControl): the filters, close, and the list of the
        // cards in three looks: owned by an unlocked player, owned by a locked one, not owned yet.
        static GameObject SelectionWindow()
        {
            var go = Prefab("selectionWindow");
            Add<tk2dSprite>(go);
            Add<LangInit>(go);
            Label("selection_title", go);
            ButtonIn("close", go);
            ButtonIn("all", go, "selection_all");
            ButtonIn("defence", go, "selection_defenders");
            ButtonIn("middle", go, "selection_mid");
            ButtonIn("attack", go, "selection_attack");
            Add<SelectionScrollControl>(go, "casualCard", CardRow("card_player", true, false),
                "casualClosedCardHasCards", CardRow("card_locked", true, true), "casualClosedCard", CardRow("card_notFound", false, true),
                "manualScrollableArea", Scroll(go));
            return go;
        }

        // Prefab: one card of the card manager: the player, the copies owned and needed, and the upgrade (hire) button.
        static tk2dUILayout CardRow(string name, bool owned, bool locked)
        {
            var go = Row(name, "name", "need");
            Add<tk2dSprite>(Obj("icon", go));
            SelectedText("position", go);
            if (owned)
            {
                Text("count", go);
                var upgrade = ButtonIn("upgrade", go);
                if (locked) SelectedText("title", upgrade);
            }
            if (owned && !locked)
            {
                Text("maxEnergy", go);
                SelectedText("maxen_descr", go);
                Text("maxLevel", go);
                SelectedText("maxlvl_descr", go);
            }
            if (owned && locked) SelectedText("hint", go);
            if (!owned)
            {
                Text("rep_count", go);
                SelectedText("notfound", go);
            }
            return go.GetComponent<tk2dUILayout>();
        }

        // Prefab: a won card (CardGuiDropAward), shown face down; its collider is enabled when it is dealt.
        static GameObject WonCard()
        {
            var go = Prefab("wonCard");
            Add<tk2dSprite>(go);
            Add<tk2dButtonOneSprite>(go);
            Add<BoxCollider>(go).enabled = false;
            var icon = Obj("icon", go);
            Add<tk2dSprite>(icon);
            Add<CardControl>(go, "name", Text("name", go).transform, "position", Text("position", go).transform,
                "icon", icon.transform, "count", Text("count", go).transform);
            return go;
        }

        // Prefab: the hint beside the won cards.
        static GameObject CardsHelp()
        {
            var go = Prefab("cardsHelp");
            Add<tk2dSprite>(go);
            Add<LangInit>(go);
            Label("tutor_selector2", go);
            return go;
        }

        // Prefab: the coins shop (RealShopGuiControl, shop type 0): six offers of gold for premium (RealShopControl's
        // table, printed on each offer), the link to the premium shop and close.
        static GameObject CoinsShop()
        {
            var go = Prefab("coinsShop");
            Add<tk2dSprite>(go);
            Add<LangInit>(go);
            Label("coinsshop_title", go);
            int[] premium = { 3, 9, 20, 65, 150, 225 }, gold = { 900, 3000, 7500, 25000, 60000, 100000 };
            for (int i = 0; i < 6; i++)
            {
                var offer = ButtonIn("pos" + i, go);
                Text("gold", offer).GetComponent<tk2dTextMesh>().text = gold[i].ToString();
                Text("premium", offer).GetComponent<tk2dTextMesh>().text = premium[i].ToString();
            }
            ButtonIn("buyPremium", go, "coinsshop_link");
            ButtonIn("close", go);
            return go;
        }

        // Prefab: the premium shop (real money): six offers with their price labels, the panel shown when resources run
        // short (RealShopInfo), the link to the coins shop and close.
        static GameObject PremiumShop()
        {
            var go = Prefab("premiumShop");
            Add<tk2dSprite>(go);
            Add<LangInit>(go);
            Label("premiumshop_title", go);
            var noResource = Obj("noResource", go, false);
            Label("premiumshop_notenough", noResource);
            Add<RealShopInfo>(go, "noResource", noResource.transform);
            int[] premium = { 45, 130, 280, 600, 1400, 4000 };
            for (int i = 0; i < 6; i++)
            {
                var offer = ButtonIn("pos" + i, go, "price_" + premium[i]);
                Text("premium", offer).GetComponent<tk2dTextMesh>().text = premium[i].ToString();
            }
            ButtonIn("buyCoins", go, "premiumshop_link");
            ButtonIn("close", go);
            return go;
        }

        // Prefab: the building shop (ShopGuiControl, ShopScrollControl): a row per goods item with its name, price and
        // popularity needed, and its buy button ("start"); a sold-out row; close.
        static GameObject ShopWindow()
        {
            var go = Prefab("shopWindow");
            Add<tk2dSprite>(go);
            Label("shop_popup", go);
            ButtonIn("close", go);
            var goods = Row("goods", "title", "value", "requirements");
            ButtonIn("start", goods);
            Add<ShopScrollControl>(go, "prefabItem", goods.GetComponent<tk2dUILayout>(),
                "prefabAltItem", Row("goods_soldOut", "title").GetComponent<tk2dUILayout>(), "manualScrollableArea", Scroll(go));
            return go;
        }

        // Prefab: a home's residents (HomeGuiControl, GuiHomeScrollControl): a row per player with the name; close.
        static GameObject HomeWindow()
        {
            var go = Prefab("homeWindow");
            Add<tk2dSprite>(go);
            ButtonIn("close", go);
            Add<GuiHomeScrollControl>(go, "prefabItem", Row("resident", "playerName").GetComponent<tk2dUILayout>(),
                "manualScrollableArea", Scroll(go));
            return go;
        }

        // Prefab: the academy (AcademyGuiControl, GuiAcademyScrollControl): a row per free player with its start button,
        // a row per player in training; close.
        static GameObject AcademyWindow()
        {
            var go = Prefab("academyWindow");
            Add<tk2dSprite>(go);
            ButtonIn("close", go);
            var free = Row("academy_player", "playerName");
            ButtonIn("startAcademy", free);
            Add<GuiAcademyScrollControl>(go, "defaultPlayer", free.GetComponent<tk2dUILayout>(),
                "busyPlayer", Row("academy_busyPlayer", "playerName").GetComponent<tk2dUILayout>(), "manualScrollableArea", Scroll(go));
            return go;
        }
    }
}
