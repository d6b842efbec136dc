/*
 * Holds English and Russian UI strings in two dictionaries that share the same keys, and returns
 * the string for the active language. SetLanguage must be called first. It picks the language from
 * the device's system language and then runs SetValues, which fills both tables and raises the
 * initialized flag. Scripts such as loadText poll IsInitialized and then call GetKeyValue with a
 * key. An unknown key returns a placeholder string naming the language, not an exception.
 */
using UnityEngine;
using System.Collections.Generic;



public class langControl : MonoBehaviour {
	/// <summary>
	/// Only these two members have a table and a branch in GetKeyValue. Adding a member needs a new
	/// dictionary, new entries in SetValues and a new branch there; otherwise lookups fall through
	/// to the final placeholder.
	/// </summary>
	public enum language 
	{
		english = 0,
		russian = 1
	}
	/// <summary>
	/// Has no initializer, so it holds english (value 0) until SetLanguage sets it. GetKeyValue
	/// reads it on every call.
	/// </summary>
	private  language defaultLanguage;
	private Dictionary<string, string> allTexts = new Dictionary<string, string>();

	/// <summary>
	/// Parallel tables: SetValues adds each of its keys to both, so switching language only changes
	/// which table GetKeyValue reads.
	/// </summary>
	private Dictionary<string, string> english  = new Dictionary<string, string>();
	private Dictionary<string, string> russian  = new Dictionary<string, string>();
	/// <summary>
	/// Serialized, so it shows in the Inspector. SetValues sets it to true and nothing in this
	/// class sets it back.
	/// </summary>
	[SerializeField]
	private bool initialized = false;
	/// <summary>
	/// Entry point for setup, to be called once per instance. A second call would run SetValues
	/// again, and Dictionary.Add throws ArgumentException on a key that is already present.
	/// </summary>
	public void SetLanguage()
	{
		// Only a Russian system language selects russian; every other system language, Unknown
		// included, falls back to english.
		if(Application.systemLanguage == SystemLanguage.Russian)
			this.defaultLanguage = language.russian;
		else
			this.defaultLanguage = language.english;

		// The tables are filled only after the language is chosen, so a reader that waits for
		// IsInitialized also sees the final language.
		SetValues();
			
	}
	/// <summary>
	/// Fills both language tables with fixed pairs, grouped by screen through key prefixes such as
	/// relax_, gym_, cards_, farm_, team_, shop_ and tutor_. Each new key must be unique within its
	/// table. Add rejects duplicates, and the exception would stop the rest of the setup.
	/// </summary>
	private void SetValues()
	{
		// These keys are the strings that loadText components pass from their serialized key
		// field. A key spelled differently there will not match and shows the placeholder instead
		// of text.
		english.Add ("popup_closed", "You need");
		russian.Add ("popup_closed", "Необходимо");

		english.Add ("coins_popup", "Collect");
		russian.Add ("coins_popup", "Собрать");

		english.Add ("relax_popup", "Select player");
		russian.Add ("relax_popup", "Отдых");

		english.Add ("relax_title", "Pool");
		russian.Add ("relax_title", "Бассейн");

		english.Add ("relax_selectplayer", "Select player");
		russian.Add ("relax_selectplayer", "Выберите игрока");

		english.Add ("relax_fast", "Fast relax");
		russian.Add ("relax_fast", "Быстрый отдых");

		english.Add ("relax_long", "Long relax");
		russian.Add ("relax_long", "Долгий отдых");

		english.Add ("relax_freeslot", "Free slot");
		russian.Add ("relax_freeslot", "Место свободно");

		english.Add ("relax_noslots", "You have no free slots! Speedup a player or buy a new slot");
		russian.Add ("relax_noslots", "Нет свободных слотов! Ускорьте игрока или купите слот.");

		english.Add ("relax_nocrates", "You have no crates to start relax");
		russian.Add ("relax_nocrates", "Нет инвентаря для старта отдыха");

		english.Add ("relax_addslot", "Add slot");
		russian.Add ("relax_addslot", "Добавить слот");

		english.Add ("relax_hint", "Select tired player to increase his energy");
		russian.Add ("relax_hint", "Выберите уставшего игрока, чтобы повысить его энергию");


		english.Add ("relax_fullenergy", "The player is not tired");
		russian.Add ("relax_fullenergy", "Игрок не устал");

		//gym
		english.Add ("gym_popup", "Start training");
		russian.Add ("gym_popup", "Тренировка");

		// Gym keys reuse most of the relax_ names (title, selectplayer, fast, long, noslots,
		// nocrates, hint) under a gym_ prefix, but each is a separate entry.
		english.Add ("gym_title", "Start training");
		russian.Add ("gym_title", "Тренировка");

		english.Add ("gym_selectplayer", "Select player");
		russian.Add ("gym_selectplayer", "Выберите игрока");

		english.Add ("gym_fast", "Fast training");
		russian.Add ("gym_fast", "Быстрая тренировка");

		english.Add ("gym_long", "Long training");
		russian.Add ("gym_long", "Долгая тренировка");

		english.Add ("gym_noslots", "You have no free slots! Speedup a player or buy a new slot");
		russian.Add ("gym_noslots", "Нет свободных слотов! Ускорьте игрока или купите слот.");


		english.Add ("gym_nocrates", "You have no crates.");
		russian.Add ("gym_nocrates", "Недостаточно инвентаря.");

		english.Add ("gym_cancel", "Cancel");
		russian.Add ("gym_cancel", "Отмена");

		english.Add ("gym_player", "Player:");
		russian.Add ("gym_player", "Игрок:");

		english.Add ("gym_levelup", "Next level:");
		russian.Add ("gym_levelup", "Повысить уровень:");

		english.Add ("gym_hint", "Select tired player to increase his energy");
		russian.Add ("gym_hint", "Выберите игрока чтобы повысить его уровень");

		english.Add ("gym_time", "hours");
		russian.Add ("gym_time", "час.");

		//CARDS
		english.Add ("cards_maxenergy", "Energy:");
		russian.Add ("cards_maxenergy", "Энергия:");

		english.Add ("cards_maxlvl", "Max lvl:");
		russian.Add ("cards_maxlvl", "Макс уров:");

		english.Add ("cards_notfound", "Requred:");
		russian.Add ("cards_notfound", "Нужно:");


		english.Add ("cards_hint", "Requred:");
		russian.Add ("cards_hint", "Соберите карты чтобы открыть игрока!");

		english.Add ("cards_upgrade", "Requred:");
		russian.Add ("cards_upgrade", "Соберите карты чтобы открыть игрока!");

		english.Add ("cards_open", "Hire");
		russian.Add ("cards_open", "Нанять");


		//FARM

		english.Add ("farm_popup", "Order crates");
		russian.Add ("farm_popup", "Сделать заказ");
	
		english.Add ("farm_speedup", "Speedup");
		russian.Add ("farm_speedup", "Ускорить");

		english.Add ("farm_title", "Select crates");
		russian.Add ("farm_title", "Выберите заказ");

		english.Add ("farm_fast", "Small pack");
		russian.Add ("farm_fast", "Маленький заказ");

		english.Add ("farm_medium", "Medium pack");
		russian.Add ("farm_medium", "Средний заказ");

		english.Add ("farm_big", "Big pack");
		russian.Add ("farm_big", "Большой заказ");

		english.Add ("farm_start", "Order");
		russian.Add ("farm_start", "Заказать");

		// farm_collect and coins_popup hold the same wording but are separate keys, so either can
		// be changed alone.
		english.Add ("farm_collect", "Collect");
		russian.Add ("farm_collect", "Собрать");


		//team
		english.Add ("team_title", "My teams");
		russian.Add ("team_title", "Моя команда");

		english.Add ("team_help", "Click on player to change him");
		russian.Add ("team_help", "Нажмите на игрока, чтобы поменять его");

		english.Add ("team_power", "Team power");
		russian.Add ("team_power", "Сила команды");

		english.Add ("team_attention", "You should change the player with zero energy");
		russian.Add ("team_attention", "Замените игрока с нулевой энергией. Он слишком устал");


		//friendly
		english.Add ("friendly_title", "Daily matches");
		russian.Add ("friendly_title", "Быстрые матчи");

		english.Add ("story_title", "World tour");
		russian.Add ("story_title", "Чемпионат");


		english.Add ("friendly_speedup", "Update");
		russian.Add ("friendly_speedup", "Обновить");

		english.Add ("story_next", "Next match in");
		russian.Add ("story_next", "Следующий матч");

		english.Add ("friendly_start", "Start");
		russian.Add ("friendly_start", "Начать");

		english.Add ("friendly_reward", "Reward:");
		russian.Add ("friendly_reward", "Награда:");

		//players
		english.Add ("players_volonteur", "Temporary player");
		russian.Add ("players_volonteur", "Временный игрок");


		//tutorial
		english.Add ("tutorial_0_1", "Welcome, trainer! Let's start creating a team!");
		russian.Add ("tutorial_0_1", "Приветствую, тренер! Давай соберём лучшую команду!");


		//shop
		english.Add ("shop_popup", "Store");
		russian.Add ("shop_popup", "Магазин");

		english.Add ("shop_pool", "Pool");
		russian.Add ("shop_pool", "Бассейн");

		english.Add ("shop_gym", "Gym");
		russian.Add ("shop_gym", "Спортзал");

		english.Add ("shop_farm", "Crates center");
		russian.Add ("shop_farm", "Центр снабжения");

		english.Add ("shop_mascot", "Mascot");
		russian.Add ("shop_mascot", "Талисман");

		english.Add ("premiumshop_title", "Cash Store");
		russian.Add ("premiumshop_title", "Магазин банкнот");


		english.Add ("coinsshop_title", "Coins Store");
		russian.Add ("coinsshop_title", "Магазин золота");

		english.Add ("coinsshop_link", "Buy cash");
		russian.Add ("coinsshop_link", "Купить банкноты");

		english.Add ("premiumshop_link", "Buy coins");
		russian.Add ("premiumshop_link", "Купить золото");

		english.Add ("premiumshop_notenough", "No enough resources. Choose the item:");
		russian.Add ("premiumshop_notenough", "Недостаточно банкнот. Докупить: ");

		allTexts.Add ("mytransport", "TRANSPORT");
		allTexts.Add ("topplayers", "TOP PLAYERS");

		// From here on IsInitialized returns true, which is what loadText checks before its first
		// lookup.
		initialized = true;
		//selection

		english.Add ("selection_popup", "To Contracts");
		russian.Add ("selection_popup", "Контракты");

		english.Add ("selection_title", "Players Contracts");
		russian.Add ("selection_title", "Контракты игроков");

		english.Add ("selection_all", "All Players");
		russian.Add ("selection_all", "Все игроки");

		english.Add ("selection_defenders", "Defenders");
		russian.Add ("selection_defenders", "Защитники");

		english.Add ("selection_mid", "Semi");
		russian.Add ("selection_mid", "Полузащит");

		english.Add ("selection_attack", "Attackers");
		russian.Add ("selection_attack", "Нападающие");

		english.Add ("selection_hint", "Win matches to collect players cards");
		russian.Add ("selection_hint", "Выигрывай матчи чтобы собирать карточки");


		// Keys without a screen prefix are looked up the same way. GetKeyValue treats every key as
		// an opaque string.
		english.Add ("forward", "Forward");
		russian.Add ("forward", "Нападающий");

		english.Add ("midfielder", "Midfielder");
		russian.Add ("midfielder", "Полузащитник");

		english.Add ("defender", "Defender");
		russian.Add ("defender", "Защитник");

		english.Add ("goalkeeper", "Goalkeeper");
		russian.Add ("goalkeeper", "Вратарь");

		english.Add ("energy", "Energy:");
		russian.Add ("energy", "Энергия:");


		english.Add ("player_level", "Lvl.");
		russian.Add ("player_level", "Уровень");

		english.Add ("player_xp", "Exp:");
		russian.Add ("player_xp", "Опыт:");


		english.Add ("results_wintitle", "You win!");
		russian.Add ("results_wintitle", "Победа!");

		english.Add ("results_failtitle", "Match failed");
		russian.Add ("results_failtitle", "Матч проигран");

		english.Add ("results_reward", "Reward:");
		russian.Add ("results_reward", "Награда:");



		// Tutorial lines are split into numbered keys (tutor_welcome1 to tutor_welcome5,
		// tutor_team to tutor_team3). Each step is its own lookup, so adding a step means adding a
		// new key pair here.
		english.Add ("tutor_welcome1", "Welcome to our base, owner! I am Chad, coatch of your team.");
		russian.Add ("tutor_welcome1", "Добро пожаловать на нашу базу! Я Чед, тренер вашей футбольной команды!");

		english.Add ("tutor_welcome2", "Let's create the strongest soccer team in the world! Here we go!");
		russian.Add ("tutor_welcome2", "Давайте вместе создадим лучшую футбольную команду! За дело!");

		english.Add ("tutor_welcome3", "Here you can select players for your current team");
		russian.Add ("tutor_welcome3", "Здесь вы можете выбрать, из каких игроков состоит команда");

		english.Add ("tutor_welcome4", "Here you can play tournament mode. You should win matches to collect popularity");
		russian.Add ("tutor_welcome4", "Здесь можно сыграть матчи чемпионата! За победу вы получите очки репутации");

		english.Add ("tutor_welcome5", "More popularity - more players and buildings will be available");
		russian.Add ("tutor_welcome5", "Копите очки репутации, чтобы открыть новых игроков и постройки");


		english.Add ("character_coach", "Coach:");
		russian.Add ("character_coach", "Тренер:");

		english.Add ("character_mary", "Mary:");
		russian.Add ("character_mary", "Мари:");



		english.Add ("tutor_farmintro", "Welcome to storage! You can order crates for you needs.");
		russian.Add ("tutor_farmintro", "Это склад! Здесь можно заказать инвентарь для нужд клуба.");


		english.Add ("tutor_farmintro2", "You can spend crates for building team.");
		russian.Add ("tutor_farmintro2", "Инветрарь нужен для тренировок игроков");


		english.Add ("tutor_relaxinfo", "Pool is the place where your players can relax!");
		russian.Add ("tutor_relaxinfo", "Бассейн - место, где игроки могут снять усталость.");


		english.Add ("tutor_relaxinfo2", "Tired players can't be a part of the team.");
		russian.Add ("tutor_relaxinfo2", "Уставшие игроки не могут принимать участия в матчах.");

		english.Add ("tutor_selector", "Here you can hire players in your team!");
		russian.Add ("tutor_selector", "Здесь можно нанять новых игроков в команду");
	
		english.Add ("tutor_selector2", "Collect cards to unlock new players");
		russian.Add ("tutor_selector2", "Соберите достаточное кол-во карточек, чтобы открыть игрока");

		english.Add ("tutor_team", "Here you can set the composition of your team");
		russian.Add ("tutor_team", "Здесь вы можете собрать свою команду");
	
		english.Add ("tutor_team2", "By defaults the team has temporary players. You can change them later");
		russian.Add ("tutor_team2", "Поначалу в команде участвуют временные игроки. Позднее вы сможете нанять постоянных");

		english.Add ("tutor_team3", "Now we have 3 players in the team. Use them!");
		russian.Add ("tutor_team3", "Сейчас в комманде 3 постоянных игрока! Используйте их!");

		english.Add ("tutor_tc", "Here you can increase skills of your players ");
		russian.Add ("tutor_tc", "На миниполе вы можете повысить уровни игроков вашей команды");
		
		english.Add ("tutor_tc2", "The higer the player's level, the higer team power!");
		russian.Add ("tutor_tc2", "Чем выше уровни игроков, тем выше общий уровень команды!");
		

		english.Add ("tutor_friendly", "You can play friendly matches every day!");
		russian.Add ("tutor_friendly", "Дружеские матчи дают карточки игроков в награду за выиграный матч");
		
		english.Add ("tutor_friendly2", "Win any match to collect cards");
		russian.Add ("tutor_friendly2", "Раз в сутки список доступных матчей обновляется");
		
		english.Add ("tutor_story", "Welcome to the tournament! Win matches and collect reputation points!");
		russian.Add ("tutor_story", "Это окно чемпионата. Побеждайте команды и получайте очки репутации!");
		
		english.Add ("tutor_story2", "More defeated teams - more reputation points!");
		russian.Add ("tutor_story2", "Подготовка к каждому матчу требует времени");
	




		//prices 

		english.Add ("price_45", "2.49$");
		russian.Add ("price_45", "149р");

		english.Add ("price_130", "5.99$");
		russian.Add ("price_130", "379р");

		english.Add ("price_280", "11.99$");
		russian.Add ("price_280", "790р");

		english.Add ("price_600", "23.99$");
		russian.Add ("price_600", "1490р");

		english.Add ("price_1400", "47.99$");
		russian.Add ("price_1400", "2990р");

		english.Add ("price_4000", "119.99$");
		russian.Add ("price_4000", "7490р");

	}
	/// <summary>
	/// Lets scripts whose Start may run before SetLanguage poll until the tables are filled, since
	/// Unity gives no fixed Start order between objects.
	/// </summary>
	public bool IsInitialized()
	{
		return initialized;
	}
	/// <summary>
	/// Returns english until SetLanguage has run, because of the field's default value.
	/// </summary>
	public langControl.language GetLanguage()
	{
		return this.defaultLanguage;
	}
	/// <summary>
	/// Looks up key in the table for the current language. For example, with russian active,
	/// "gym_cancel" returns the russian entry, while a key missing from that table returns "No
	/// Russian Key". ContainsKey is checked first because the Dictionary indexer throws
	/// KeyNotFoundException on a missing key.
	/// </summary>
	public string GetKeyValue(string key)
	{
		if(defaultLanguage == language.english)
		{
			// A missing key gives visible placeholder text instead of an exception, so a mistyped
			// key in a scene shows on screen.
			if(english.ContainsKey(key))
				return english[key];
			else
			{
				return "No English Key";
			}
		
		}
		else if(defaultLanguage == language.russian)
		{
			if(russian.ContainsKey(key))
				return russian[key];
			else
			{
				return "No Russian Key";
			}
				
		}
		else
		{
			// Reached only if defaultLanguage holds a value other than the two named members, for
			// example an integer such as 2 cast to the enum.
			return "No code for this language";
		}
	}
}
