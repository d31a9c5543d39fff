/*
 * Supplies every interface string from two parallel arrays, English and Russian, indexed by the
 * integer value of a TextItems member. GetText reads the device's system language on each call and
 * picks the Russian array only when it is Russian, and the English array for every other language.
 * Both arrays must keep the enum's order and length: entry n of each array is the text for the
 * member whose value is n. One misplaced line shifts every later text onto the wrong key.
 */
using UnityEngine;

/// <summary>
/// Holds no state apart from the two readonly arrays, so it can be called from any scene without
/// setup.
/// </summary>
public static class LocalizationManager {

	/// <summary>
	/// Member values double as array indices: there are 72 members, valued 0 through 71, matching
	/// the 72 entries in each text array.
	/// </summary>
	public enum TextItems {	
		/// <summary>
		/// The explicit zero anchors the numbering and every later member counts up by one. A
		/// member inserted anywhere but the end therefore needs its text inserted at the same
		/// position in both arrays.
		/// </summary>
		FirstShop = 0,
		FirstLevel,		
		SecondLevel,		
		ThirdLevel,		
		Accelerometer,		
		SteeringWheel,		
		Arrows,		
		ControlsType,		
		ShopRewardTitle,		
		ExitTitle,		
		Loading,		
		LevelsTitle,		
		Lap,		
		Position,		
		Pause,		
		Finish,		
		FinishReward,		
		Goodluck,		
		EndText,		
		Score,		
		Take,		
		Settings,		
		SoundSettings,		
		Price,		
		Speed,		
		TrackSelection,		
		LapsCount,
		NotEnoughPoints,
		NotEnoughtPointsText,
		AdditionalPoints,
		AdditionalPointsText,
		DoublePoints,
		DoublePointsText,
		InternetRequire,
		WrongWay,
		TuningTitle,
		PaintingTitle,
		NoCarText,
		TapToContinue,
		Points,
		NitroTitle,
		SpoilersTitle,
		Open,
		Start,
		/// <summary>
		/// Score1, Score2 and Score3 map to three separate entries that hold the same text in each
		/// language, so each one can be reworded without touching the others.
		/// </summary>
		Score1,
		Score2,
		Score3,
		Key,
		Case,
		NotEnoughtKeysText,
		ControlsSenseTitle,
		NotEnoghtKeys,
		AddKey,
		AddKeyText,
		TakeIt,
		NewCase,		
		/// <summary>
		/// This text also serves as the default player name that PlayerProfiler.PlayerName returns
		/// when no name has been saved.
		/// </summary>
		YourName,
		EnterName,
		Profile,
		StatsScoreTitle,
		StatsRacesTitle,
		StatsKmTitle,
		Cases,
		Tiger,
		Stats,
		CaseNoticeText,
		NotForSale,
		No,
		Yes,
		NoCasesTitle,
		NoCasesText,
		NewSpoiler
	};

	/// <summary>
	/// Casts the member to its index and reads that slot. For example, Lap has value 12, so on an
	/// English device this returns engText[12], "LAP:", and on a Russian one ruText[12].
	/// </summary>
	public static string GetText(TextItems item) {
		// Only an exact Russian system language selects Russian; every other value, including
		// Unknown, falls through to English.
		if (Application.systemLanguage == SystemLanguage.Russian) {
			return ruText[(int)item];
		}
		// A value cast from outside the enum's range, such as (TextItems)72, throws
		// IndexOutOfRangeException here or in the Russian branch.
		return engText[ (int)item ];
	}

	/// <summary>
	/// English texts in enum order. Some entries carry rich-text color tags and \n line breaks, so
	/// the Text component that shows them needs rich text enabled for the tags to render as color
	/// instead of literal markup.
	/// </summary>
	public static readonly string[] engText = new string[] { 
		"Every driver needs a car matcher his level! Today you will choose your iron horse for challenges!\nBe cautious, buddy! Everything has a cost. Money gained in races will help to your progress!",
		"Hey, pal! Are you ready to competition? Vladimir said you're pretty good. And he rarely makes mistakes. So, it's time to know who you really are!\nHold the accelerator and prove you're the best!",
		"City slickers love to flaunt their skills on asphalt roads. But who of them is ready to face off on rugged country?\nToday you will know what is the real cross-country! If you don't scare of dirt and gravel, then dare to prove your leadership!",
		"You're on the top again, buddy! But don't relax! Today in race involved Vladimir himself, he has no habit to lose.\nYou're prove your mastership on the roads, but nobody ever won Vladimir in his own competition.\nIf you don't scare to challenge to most desperate victors, here you go! This race will reveal real leader. You know, good luck, pal!",	

		"ACCELEROMETER",
		"STEERING WHEEL",
		"ARROWS",

		"CONTROLS TYPE",

		"Watch video to get extra coins!",

		"ARE YOU SURE?",

		"LOADING...",

		"SELECT LEVEL",

		"LAP:",
		"POSITION:",
		"PAUSE",
		"FINISH",
		"Watch video to twice your score rate!", 
		"GOOD LUCK!",		
		"I saw many masters in these challenges. But today you really expressed me!\nYou proved your true excellent and gained a lot of fans like me.",		
		
		"SCORE:",
		"Take",
		"SETTINGS",
		"SOUND SETTINGS",
		"PRICE:",
		"SPEED:",
		"TRACK SELECTION",
		"LAPS COUNT:",
		"NOT ENOUGH POINTS",
		"YOU DO NOT HAVE ENOUGHT POINTS TO MAKE THE PURCHASE. YOU CAN WATCH A SHORT VIDEO TO GET EXTRA POINTS.",
		"ADDITIONAL POINTS",
		"YOU CAN WATCH A SHORT VIDEO TO GET <color=yellow>500 POINTS</color>.",
		"DOUBLE POINTS",
		"DO YOU WANT TO WATCH A SHORT VIDEO TO <color=yellow>DOUBLE</color> EARNED POINTS?",
		"INTERNET CONNECTION REQUIRED.",
		"WRONG WAY!",
		"CAR TUNING",
		"BODY PAINTING",
		"BEFORE START A RACE YOU NEED TO BUY A CAR!",
		"TAP TO CONTINUE",
		"POINTS",
		"NITRO",
		"SPOILERS",
		"OPEN",
		"START",
		"BONUS POINTS",
		"BONUS POINTS",
		"BONUS POINTS",
		"KEY",
		"CASE",
		"NOT ENOUGHT KEYS TO OPEN THE CASE. YOU CAN WATCH A SHORT VIDEO TO GET MORE KEYS!",
		"Controls sensitivity",
		"NOT ENOUGHT KEYS",
		"ADDITIONAL KEYS",
		"YOU CAN WATCH A SHORT VIDEO TO GET A <color=yellow>KEY</color>!",
		"TAKE IT",
		"YOU HAVE OBTAINED A NEW CASE!",

		"PLAYER",
		"ENTER YOUR NAME",
		"PROFILE",
		"SCORE",
		"RACE",
		"RUN",
		"CASES",
		"GAZ 24",
		"STATS",
        "YOU HAVE TO OPEN <color=yellow>CASES</color> TO GET THIS CAR!",
        "THIS CAR IS NOT FOR SALE",
        "NO",
        "YES!",
        "YOU HAVE NO CASES",
        "YOU HAVE TO RACE TO GET CASES!",
        "NEW SPOILER"
	};

	/// <summary>
	/// Russian texts in the same order and count as engText. A missing or extra line here puts the
	/// wrong text on every later key only on Russian devices, which English testing would not
	/// reveal.
	/// </summary>
	public static readonly string[] ruText = new string[] { 
		"Каждому водителю требуется машина под стать его уровню! Сегодня тебе предстоит выбрать своего железного коня для наших соревнований!\nБудь осмотрителен, дружище! Все имеет свою цену. Деньги заработанные на гонках поспособствуют твоему прогрессу!",
		"Привет, приятель! Ты уже готов к состязанию? Владимир говорил что ты хорош. А он редко ошибается. Что ж, пришло время узнать каков ты на самом деле!\nЖми на газ и докажи что ты сильнейший!",
		"Городские пижоны любят щеголять своим мастерством на хорошо асфальтированных дорогах. Но кто из них готов помериться силами на загородной трассе?\nСегодня ты узнаешь что такое настоящее бездорожье! Если тебя не пугают грязь и гравий, тогда дерзай и вновь докажи что ты лидер!",
		"Ты вновь на высоте, дружище! Но не расслабляйся! Сегодня в гонках участвует сам Владимир, а он не привык проигрывать.\nТы уже доказал свое мастерство на дорогах, но никому еще не удавалось обыграть Владимира в его собственном соревновании.\nЕсли ты не боишься бросать вызов самым отчаянным победителям — вперед! Эта гонка выявит настоящего лидера. И знаешь, я желаю тебе удачи, приятель!",	

		"АКСЕЛЕРОМЕТР",
		"РУЛЬ",
		"СТРЕЛКИ",

		"ВИД УПРАВЛЕНИЯ",

		"Посмотри видео чтобы получить дополнительные очки!",

		"ВЫ УВЕРЕНЫ?",

		"ЗАГРУЗКА...",

		"ВЫБОР УРОВНЯ",

		"КРУГ:",
		"ПОЗИЦИЯ:",
		"ПАУЗА",
		"ФИНИШ",
		"Посмотри видео чтобы удвоить заработанные очки!",
		"Удачи!",		
		"Ты доказал свое истинное превосходство и обрел кучу поклонников, таких как я.\nТебе удалось поднять планку наших гонок на новый уровень!",
		
		"ОЧКИ:",
		"Взять",
		"ПАРАМЕТРЫ ИГРЫ",
		
		"НАСТРОЙКИ ЗВУКА",
		"ЦЕНА:",
		"СКОРОСТЬ:",
		"ВЫБОР ТРАССЫ",
		"КОЛИЧЕСТВО КРУГОВ:",
		"НЕДОСТАТОЧНО ОЧКОВ",
		"У ВАС НЕ ХВАТАЕТ ОЧКОВ ДЛЯ СОВЕРШЕНИЯ ПОКУПКИ. ВЫ МОЖЕТЕ ПОСМОТРЕТЬ КОРОТКОЕ ВИДЕО ЧТОБЫ ПОЛУЧИТЬ ДОПОЛНИТЕЛЬНЫЕ ОЧКИ.",
		"ДОПОЛНИТЕЛЬНЫЕ ОЧКИ",
		"ВЫ МОЖЕТЕ ПОСМОТРЕТЬ КОРОТКОЕ ВИДЕО И ПОЛУЧИТЬ <color=yellow>500 ОЧКОВ</color> ДЛЯ ПОКУПОК В МАГАЗИНЕ.",
		"УДВОЕНИЕ ОЧКОВ",
		"<color=yellow>УДВОИТЬ</color> КОЛИЧЕСТВО ЗАРАБОТАННЫХ ОЧКОВ ПОСМОТРЕВ КОРОТКОЕ ВИДЕО?",
		"НЕОБХОДИМО ПОДКЛЮЧЕНИЕ К ИНТЕРНЕТУ.",
		"НЕ ТУДА!",
		"ТЮНИНГ АВТОМОБИЛЯ",
		"ПОКРАСКА КУЗОВА",
		"ПЕРЕД ТЕМ КАК УЧАСТВОВАТЬ В ГОНКАХ ТЕБЕ НУЖНО КУПИТЬ МАШИНУ!",
		"НАЖМИ ДЛЯ ПРОДОЛЖЕНИЯ",
		"ОЧКОВ",
		"НИТРО",
		"СПОЙЛЕРЫ",
		"ОТКРЫТЬ",
		"СТАРТ",
		"БОНУСНЫЕ ОЧКИ",
		"БОНУСНЫЕ ОЧКИ",
		"БОНУСНЫЕ ОЧКИ",
		"КЛЮЧ",
		"КЕЙС",
		"НЕДОСТАТОЧНО КЛЮЧЕЙ. ХОТИТЕ ПОСМОТРЕТЬ КОРОТКОЕ ВИДЕО И ПОЛУЧИТЬ КЛЮЧ?",
		"Чувствительность управления",
		"НЕДОСТАТОЧНО КЛЮЧЕЙ",
		"ДОПОЛНИТЕЛЬНЫЕ КЛЮЧИ",
		"ВЫ МОЖЕТЕ ПОСМОТРЕТЬ КОРОТКОЕ ВИДЕО И ПОЛУЧИТЬ <color=yellow>КЛЮЧ</color>!",
		"ВЗЯТЬ",
		"ВЫ ПОЛУЧИЛИ НОВЫЙ КЕЙС",

		"ИГРОК",
		"ВВЕДИТЕ ИМЯ",
		"ПРОФИЛЬ",
		"ОЧКИ",
		"ЗАЕЗДЫ",
		"ПРОБЕГ",
		"КЕЙСЫ",
		"ГАЗ 24",
		"СТАТИСТИКА",
        "ЧТОБЫ ПОЛУЧИТЬ ЕГО ВЫ МОЖЕТЕ ПОПЫТАТЬ УДАЧУ, ОТКРЫВАЯ <color=yellow>КЕЙСЫ</color>!",
        "ЭТОТ АВТОМОБИЛЬ НЕ ПРОДАЕТСЯ",
        "НЕТ",
        "ДА!",
        "У ВАС НЕТ КЕЙСОВ",
        "УЧАСТВУЙТЕ В ГОНКАХ ЧТОБЫ ЗАРАБОТАТЬ КЕЙСЫ!",
        "НОВЫЙ СПОЙЛЕР"
	};
}
