/*
 * Maps integer text ids to localized strings through a static dictionary of per-language arrays,
 * and keeps the chosen language in a Unity PlayerPrefs int. GetString looks the id up first, then
 * reads the stored language index, clamps it into range and returns that array slot unformatted.
 * SetLanguage writes the same PlayerPrefs key that GetString reads, and that key and the table are
 * the only state the two methods share. No call order is needed: before SetLanguage has ever run,
 * PlayerPrefs.GetInt returns its default of 0, so English is used. Callers that need numbers in a
 * text pass the returned template to string.Format themselves.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The string table. Each id has one text per language: 0 English, 1 Simplified Chinese,
/// 2 Spanish. The current language is PlayerPrefs int "Language", read on every call, so the
/// table works in any scene and before any game data loads. Texts with {0}/{1} are
/// string.Format templates and keep the same placeholders in every language.
/// </summary>
public class LanguageBase
{
    //number of languages in the table
    private const int LanguageCount = 3;

    /// <summary>
    /// The text of id in the current language; an unknown id gives "#id".
    /// </summary>
    public static string GetString(int id)
    {
        // Declared ahead of the lookup because TryGetValue fills it through an out parameter. On a
        // hit it is the dictionary's own array, holding the texts in language-index order.
        string[] texts;
        // The id check runs before the language read, so an unknown id never touches PlayerPrefs
        // and gives the same marker in every language. Ids are sparse, with gaps such as 2 to 11
        // or 19 to 161, and the blocks are not stored in numeric order. Dictionary lookup ignores
        // that order, but any id that falls in a gap, such as 15, takes this branch instead of
        // finding a neighbouring text.
        if (!table.TryGetValue(id, out texts))
        {
            // Builds a visible placeholder instead of throwing or returning an empty string, so a
            // missing entry shows up on screen and can be traced back to its id. For example,
            // GetString(9999) returns "#9999" and GetString(-5) returns "#-5". If a caller then
            // passes this marker to string.Format, the format call gets a string with no
            // placeholders, so its arguments are ignored.
            return "#" + id;
        }
        // The value is read again on every call and never cached, so a SetLanguage call takes
        // effect at the next GetString with no reload. When the key has never been written,
        // PlayerPrefs.GetInt returns 0, and English is the default on a first run. Like other
        // PlayerPrefs calls, this read belongs on Unity's main thread.
        int lang = PlayerPrefs.GetInt("Language");
        // An out-of-range stored language falls back to English.
        if (lang < 0 || lang >= LanguageCount)
        {
            // Guards the array index below. SetLanguage stores any int without checking it, so a
            // stored value such as 3, 7 or -1 would otherwise index past the three-entry arrays
            // and throw IndexOutOfRangeException. With this clamp, SetLanguage(5) followed by
            // GetString(1) returns "OK".
            lang = 0;
        }
        // This returns the stored template as it is, with no string.Format. For example, with
        // Language 2, GetString(166) gives "El cofre se abre en {0} s", and string.Format with 30
        // then gives "El cofre se abre en 30 s". Indexing is safe only because each entry holds
        // exactly LanguageCount texts. An entry with fewer texts would throw here only when a
        // language past its end is selected.
        return texts[lang];
    }

    /// <summary>
    /// Stores the current language (0 English, 1 Simplified Chinese, 2 Spanish).
    /// </summary>
    public static void SetLanguage(int lang)
    {
        // Writes the index with no range check and leaves the validation to GetString's clamp, so
        // storing an unknown index quietly falls back to English instead of failing. The value
        // goes into Unity's PlayerPrefs under the same key GetString reads. No PlayerPrefs.Save
        // call is made here, so writing it to disk is left to Unity's own saving of preferences.
        PlayerPrefs.SetInt("Language", lang);
    }

    /// <summary>
    /// Built once, by a collection initializer, when the class is first used. The initializer calls
    /// Add for each pair, so a duplicate id would throw during type initialization, and every later
    /// use of LanguageBase would then fail. Each array is ordered by language index and must have
    /// LanguageCount entries. Placeholders are indexed, so a language may reorder them: in 333 the
    /// Chinese text puts {0} before {1}. Some texts are fragments that get appended to another
    /// text. For example, 480, 492 and 535 begin with a space in English and Spanish but use
    /// full-width punctuation in Chinese. Entries 186 to 188 hold the same name in every slot, so
    /// each language keeps its own name whatever language is current.
    /// </summary>
    private static Dictionary<int, string[]> table = new Dictionary<int, string[]>
    {
        // ---- common ----
        { 1, new[] { "OK", "确定", "Aceptar" } },

        // ---- robot states (GameDefine.NpcStateNameId) ----
        { 12, new[] { "Idle", "空闲", "Inactivo" } },
        { 13, new[] { "In the lab", "实验室中", "En el laboratorio" } },
        { 14, new[] { "Working outside", "外出工作", "Trabajando fuera" } },
        { 18, new[] { "At a company", "公司任职", "En una empresa" } },

        // ---- reward chest (UI_Award, UI_Award2, GameLogic2) ----
        { 162, new[] { "Watch ad", "观看广告", "Ver anuncio" } },
        { 166, new[] { "The chest opens in {0} s", "{0}秒后可开启宝箱", "El cofre se abre en {0} s" } },
        { 373, new[] { "The chest is not ready yet: {0} s left.", "宝箱尚未就绪，还剩{0}秒。", "El cofre aún no está listo: faltan {0} s." } },
        { 375, new[] { "Chest opened: gems received!", "宝箱已开启，获得宝石！", "¡Cofre abierto: has recibido gemas!" } },

        // ---- language names (the same native name in every language) ----
        { 186, new[] { "English", "English", "English" } },
        { 187, new[] { "简体中文", "简体中文", "简体中文" } },
        { 188, new[] { "Español", "Español", "Español" } },

        // ---- companies (UI_Company, UI_CompanyRank) ----
        { 266, new[] { "Buy {0}%", "购买{0}%股份", "Comprar {0}%" } },
        { 269, new[] { "Climb to leadership", "晋升高层", "Ascender a directivo" } },
        { 275, new[] { "Climb higher", "继续晋升", "Seguir ascendiendo" } },
        { 276, new[] { "Needs {0} top-level talents", "需要{0}项满级特长", "Requiere {0} talentos al máximo" } },
        { 277, new[] { "Searching for the black technology", "正在寻找黑科技", "Buscando la tecnología secreta" } },
        { 278, new[] { "Climbing to leadership", "正在晋升高层", "Ascendiendo a directivo" } },
        { 279, new[] { "Climbing higher", "正在继续晋升", "Ascendiendo más" } },
        { 280, new[] { "Reward claimed", "奖励已领取", "Recompensa recogida" } },
        { 284, new[] { "Dividends collected: {0}", "领取分红：{0}", "Dividendos cobrados: {0}" } },
        { 285, new[] { "Post: {0}  Salary: {1}", "职位：{0}  薪水：{1}", "Puesto: {0}  Sueldo: {1}" } },
        { 286, new[] { "{0} does not have enough top-level talents.", "{0}的满级特长不足。", "{0} no tiene suficientes talentos al máximo." } },
        { 287, new[] { "You bought {0}% of the shares.", "购入了{0}%的股份。", "Has comprado un {0}% de las acciones." } },
        { 288, new[] { "{0} is now fully yours!", "{0}已被你完全收购！", "¡{0} ya es completamente tuya!" } },
        { 289, new[] { "This company is already yours.", "该公司已被收购。", "Esta empresa ya es tuya." } },
        // UI_CompanyRank formats it with the player's name as the own company's info; UI_Company's other use is unreachable
        { 290, new[] { "{0}: your own company", "{0}：你自己的公司", "{0}: tu propia empresa" } },
        { 294, new[] { "Not enough money", "金钱不足", "Dinero insuficiente" } },
        { 295, new[] { "Not enough gems", "宝石不足", "Gemas insuficientes" } },
        { 296, new[] { "Robots working outside with ability {0} or more can apply.", "外出工作且能力不低于{0}的机器人可以应聘。", "Pueden presentarse los robots que trabajan fuera con habilidad {0} o más." } },
        { 297, new[] { "{0} already failed the interview here.", "{0}已经在这里面试失败过。", "{0} ya suspendió la entrevista aquí." } },
        { 298, new[] { "Interview passed! Your robot joined the company.", "面试通过！你的机器人加入了该公司。", "¡Entrevista superada! Tu robot se ha unido a la empresa." } },
        { 299, new[] { "The interview failed.", "面试失败。", "La entrevista ha fallado." } },
        { 300, new[] { "Every company hides a black technology. Place a robot there to find it, or buy the company's shares to get it.", "每家公司都藏有一项黑科技。派机器人入职去寻找它，或收购公司股份来获得它。", "Cada empresa esconde una tecnología secreta. Coloca un robot allí para encontrarla o compra acciones de la empresa para obtenerla." } },
        { 331, new[] { "You need 75% of the company to rename it.", "需持有该公司75%的股份才能改名。", "Necesitas el 75% de la empresa para cambiarle el nombre." } },
        { 332, new[] { "The name cannot be empty.", "名字不能为空。", "El nombre no puede estar vacío." } },

        // ---- my company (UI_MyCompany) ----
        { 333, new[] { "Buy back {1}% of your shares for {0}?", "花费{0}回购{1}%的股份？", "¿Recomprar un {1}% de tus acciones por {0}?" } },

        // ---- outside work (UI_Outside) ----
        { 405, new[] { "Send a robot to work outside first.", "请先派遣一个机器人外出工作。", "Primero envía un robot a trabajar fuera." } },
        { 406, new[] { "Broken", "故障", "Averiado" } },
        { 407, new[] { "{0} robots need repair", "{0}个机器人需要维修", "{0} robots necesitan reparación" } },
        { 408, new[] { "Resident trouble: income -{0}%", "居民不满：收入-{0}%", "Quejas vecinales: ingresos -{0}%" } },
        { 409, new[] { "Deal prices at {0}%, back to normal in {1}", "交涉费用为{0}%，{1}后恢复", "Precio de los tratos al {0}%, vuelve a la normalidad en {1}" } },
        { 410, new[] { "Deal done: the residents calm down.", "交涉成功，居民的情绪平复了。", "Trato hecho: los vecinos se calman." } },

        // ---- earn (UI_Earn) ----
        { 443, new[] { "This robot is broken and needs repair.", "该机器人出现故障，需要维修。", "Este robot está averiado y necesita reparación." } },
        { 444, new[] { "Not enough robot energy.", "机器人精力不足。", "Energía del robot insuficiente." } },

        // ---- shop (GameLogic2, UI_Pay) ----
        { 446, new[] { "This product was already bought.", "该商品已经购买过。", "Este producto ya se compró." } },
        { 447, new[] { "1 gem = {0} money", "1宝石 = {0}金钱", "1 gema = {0} de dinero" } },
        { 448, new[] { "Exchange complete.", "兑换成功。", "Cambio realizado." } },
        { 545, new[] { "Purchase successful!", "购买成功！", "¡Compra realizada!" } },
        { 546, new[] { "Purchase failed.", "购买失败。", "La compra ha fallado." } },
        // the purchase mask's text for buy type 1 (the mask object is UI_Restore)
        { 548, new[] { "Restoring purchases...", "正在恢复购买……", "Restaurando compras..." } },
        // the purchase mask's text for an ordinary purchase
        { 552, new[] { "Connecting to the store...", "正在连接商店……", "Conectando con la tienda..." } },
        { 554, new[] { "Ad watched: time reduced.", "广告观看完毕，时间已缩短。", "Anuncio visto: tiempo reducido." } },

        // ---- tips and rank (SystemTip, UI_CompanyRank) ----
        { 459, new[] { "View news", "查看新闻", "Ver noticias" } },
        { 461, new[] { "Owned {0}%", "持有{0}%", "Posees {0}%" } },
        { 462, new[] { "Not owned", "未持有", "Sin participación" } },

        // ---- lab devices (UI_LabDevice) ----
        { 463, new[] { "Building", "建造中", "Construyendo" } },
        { 464, new[] { "This device needs every research technology first.", "需要先获得所有研究科技才能建造该设备。", "Este dispositivo necesita antes todas las tecnologías de investigación." } },
        { 465, new[] { "This lab is already building a device.", "该实验室正在建造设备。", "Este laboratorio ya está construyendo un dispositivo." } },
        { 466, new[] { "Build the previous device first.", "请先建造前置设备。", "Primero construye el dispositivo anterior." } },
        { 536, new[] { "This device is already built.", "该设备已建成。", "Este dispositivo ya está construido." } },

        // ---- share rebuy, draw, production (UI_MyCompany, UI_Mystery, UI_Npc) ----
        { 467, new[] { "You bought back {0}% of your shares.", "回购了{0}%的股份。", "Has recomprado un {0}% de tus acciones." } },
        { 468, new[] { "The draw machine is cooling down. Try again later.", "抽取机冷却中，请稍后再试。", "La máquina de sorteo se está enfriando. Inténtalo más tarde." } },
        { 469, new[] { "A robot is already being produced.", "已经在生产机器人了。", "Ya se está fabricando un robot." } },
        { 565, new[] { "Robot limit reached.", "机器人数量已达上限。", "Has alcanzado el límite de robots." } },

        // ---- news (GameNews) ----
        { 479, new[] { "Tax notice: this month's tax is {0}.", "纳税通知：本月应缴税款{0}。", "Aviso fiscal: el impuesto de este mes es {0}." } },
        { 480, new[] { " Answer it in the news.", "请在新闻中处理。", " Respóndelo en las noticias." } },
        { 481, new[] { "A government inspector asks to visit your company.", "政府官员请求走访你的公司。", "Un inspector del gobierno pide visitar tu empresa." } },
        { 482, new[] { "An investor offers {1} for {0}% of your shares.", "有投资者愿以{1}收购你{0}%的股份。", "Un inversor ofrece {1} por un {0}% de tus acciones." } },
        { 483, new[] { "{0} taxes paid in a row: you get {1} gems!", "连续纳税{0}次，奖励{1}宝石！", "{0} impuestos pagados seguidos: ¡recibes {1} gemas!" } },
        { 484, new[] { "The visit went well: you earned {0}.", "走访顺利，你获得了{0}金钱。", "La visita salió bien: has ganado {0}." } },
        { 485, new[] { "The inspector was impressed: you got {0} gems.", "官员很满意，你获得了{0}宝石。", "El inspector quedó impresionado: recibes {0} gemas." } },
        { 486, new[] { "The visit found problems: you paid {0}.", "走访发现了问题，你支付了{0}金钱。", "La visita encontró problemas: has pagado {0}." } },
        { 487, new[] { "You sold {0}% of your shares for {1}.", "你以{1}出售了{0}%的股份。", "Has vendido un {0}% de tus acciones por {1}." } },
        { 488, new[] { "You did not pay the tax. Nobody noticed... this time.", "你没有纳税，这次没人发现……", "No pagaste el impuesto. Nadie se dio cuenta... esta vez." } },
        { 489, new[] { "Tax evasion caught: you paid the tax plus a {0}% fine.", "逃税被查，你补缴了税款并被罚款{0}%。", "Evasión descubierta: pagaste el impuesto y una multa del {0}%." } },
        { 490, new[] { "You turned the inspector away.", "你拒绝了官员的走访。", "Has rechazado la visita del inspector." } },
        { 491, new[] { "You kept your shares.", "你保留了自己的股份。", "Te quedas con tus acciones." } },
        { 492, new[] { " (Expired: fined {0}%)", "（已过期：罚款{0}%）", " (Vencido: multa del {0}%)" } },
        { 493, new[] { "A tax notice expired: you paid the tax plus a {0}% fine.", "纳税通知已过期，你缴纳了税款并被罚款{0}%。", "Un aviso fiscal venció: pagaste el impuesto y una multa del {0}%." } },
        { 559, new[] { "A dealer sells a robot care kit: pay {1} gems and no robot breaks down for {0} seconds.", "商人出售机器人保养套装：支付{1}宝石，{0}秒内机器人不会出故障。", "Un comerciante vende un kit de cuidado: paga {1} gemas y ningún robot se averiará durante {0} segundos." } },
        { 562, new[] { "A dealer has an offer for you. Check the news.", "有商人向你推销商品，请查看新闻。", "Un comerciante tiene una oferta para ti. Mira las noticias." } },
        { 563, new[] { "Kit bought: your robots are repaired and make no errors for {0} seconds.", "已购买套装：机器人已修复，{0}秒内不会出故障。", "Kit comprado: tus robots están reparados y no fallarán durante {0} segundos." } },
        { 564, new[] { "You ignored the dealer.", "你拒绝了商人。", "Has ignorado al comerciante." } },

        // ---- lab rubbish, guide, menu (Touch2D, GuideTip, Menu) ----
        { 494, new[] { "Not enough rubbish to clean yet.", "垃圾还不够多，暂时不用清理。", "Aún no hay suficiente basura para limpiar." } },
        // the tip after the outside-work hints, before a robot is walked into lab 0
        { 513, new[] { "Well done! Now let's put a robot to work in the lab.", "做得好！现在让机器人进入实验室工作吧。", "¡Bien hecho! Ahora pongamos un robot a trabajar en el laboratorio." } },
        { 525, new[] { "Press {0} more times to erase your save.", "再按{0}次将清除存档。", "Pulsa {0} veces más para borrar tu partida." } },

        // ---- company posts (GameDefine.CompanyPostInfoId) ----
        { 518, new[] { "Engineer", "工程师", "Ingeniero" } },
        { 519, new[] { "Designer", "设计师", "Diseñador" } },
        { 520, new[] { "Tester", "测试员", "Probador" } },
        { 521, new[] { "Salesperson", "销售员", "Vendedor" } },
        { 522, new[] { "Manager", "经理", "Gerente" } },

        // ---- goals (UI_Goal) ----
        // the overall progress bar is the node "skynet"
        { 526, new[] { "Skynet under construction", "天网建设中", "Skynet en construcción" } },
        { 527, new[] { "Skynet complete!", "天网已完成！", "¡Skynet completada!" } },

        // ---- company agent (UI_Company) ----
        { 535, new[] { " (+{0}% shares)", "（+{0}%股份）", " (+{0}% de acciones)" } },

        // ---- outside repair (UI_Outside) ----
        { 566, new[] { "All broken robots repaired.", "所有故障机器人已修复。", "Todos los robots averiados están reparados." } },

        // ==== GameConfig strings (1000-1299) ====
        // ---- GameConfig.Player ----
        { 1000, new[] { "Robot Corp", "机器人集团", "Corporación Robot" } },

        // ---- GameConfig.Race ----
        { 1001, new[] { "Humans", "人类", "Humanos" } },
        { 1002, new[] { "Androids", "机械族", "Androides" } },
        { 1003, new[] { "Insectoids", "虫族", "Insectoides" } },
        { 1004, new[] { "Crystallines", "晶族", "Cristalinos" } },

        // ---- GameConfig.Lab ----
        { 1010, new[] { "Assembly Lab", "组装实验室", "Laboratorio de montaje" } },
        { 1011, new[] { "Research Lab", "研究实验室", "Laboratorio de investigación" } },
        { 1012, new[] { "Testing Lab", "测试实验室", "Laboratorio de pruebas" } },

        // ---- GameConfig.Work ----
        { 1020, new[] { "Manufacturing", "制造", "Fabricación" } },
        { 1021, new[] { "Farming", "农业", "Agricultura" } },
        { 1022, new[] { "Medicine", "医疗", "Medicina" } },
        { 1023, new[] { "Finance", "金融", "Finanzas" } },
        { 1024, new[] { "Logistics", "物流", "Logística" } },
        { 1025, new[] { "Working", "工作中", "Trabajando" } },
        { 1026, new[] { "Finished", "已完成", "Terminado" } },

        // ---- GameConfig.LabDevice names ----
        { 1030, new[] { "Workbench", "工作台", "Banco de trabajo" } },
        { 1031, new[] { "Welding Arm", "焊接臂", "Brazo de soldadura" } },
        { 1032, new[] { "Assembly Line", "装配线", "Cadena de montaje" } },
        { 1033, new[] { "Computer", "计算机", "Ordenador" } },
        { 1034, new[] { "Data Server", "数据服务器", "Servidor de datos" } },
        { 1035, new[] { "Supercomputer", "超级计算机", "Superordenador" } },
        { 1036, new[] { "Test Bench", "测试台", "Banco de pruebas" } },
        { 1037, new[] { "Stress Chamber", "压力舱", "Cámara de estrés" } },
        { 1038, new[] { "Quantum Core", "量子核心", "Núcleo cuántico" } },

        // ---- GameConfig.LabDevice descriptions ----
        { 1040, new[] { "A sturdy bench for building robot parts.", "坚固的工作台，用来制造机器人零件。", "Un banco robusto para fabricar piezas de robot." } },
        { 1041, new[] { "Welds robot frames quickly. Needs the workbench.", "快速焊接机器人骨架。需要先建造工作台。", "Suelda chasis de robot con rapidez. Requiere el banco de trabajo." } },
        { 1042, new[] { "Puts whole robots together. Needs the welding arm.", "整台组装机器人。需要先建造焊接臂。", "Monta robots completos. Requiere el brazo de soldadura." } },
        { 1043, new[] { "Runs the lab's research programs.", "运行实验室的研究程序。", "Ejecuta los programas de investigación del laboratorio." } },
        { 1044, new[] { "Stores the lab's research data. Needs the computer.", "存储实验室的研究数据。需要先建造计算机。", "Guarda los datos de investigación. Requiere el ordenador." } },
        { 1045, new[] { "Simulates whole robots at once. Needs the data server.", "一次模拟整台机器人。需要先建造数据服务器。", "Simula robots completos. Requiere el servidor de datos." } },
        { 1046, new[] { "Checks every robot before it leaves the lab.", "机器人出厂前在此接受检测。", "Revisa cada robot antes de salir del laboratorio." } },
        { 1047, new[] { "Pushes robots to their limits. Needs the test bench.", "将机器人推向极限。需要先建造测试台。", "Lleva los robots al límite. Requiere el banco de pruebas." } },
        { 1048, new[] { "The heart of a thinking robot. Needs the stress chamber and every research technology.", "会思考的机器人的心脏。需要先建造压力舱并获得所有研究科技。", "El corazón de un robot pensante. Requiere la cámara de estrés y todas las tecnologías de investigación." } },

        // ---- GameConfig.Company names ----
        { 1050, new[] { "Gemstone Mining", "宝石矿业", "Minería Gema" } },
        { 1051, new[] { "BrightWorks", "明辉工坊", "BrightWorks" } },
        { 1052, new[] { "LedgerLine Finance", "账线金融", "Finanzas LedgerLine" } },
        { 1053, new[] { "Skyport Logistics", "天港物流", "Logística Skyport" } },
        { 1054, new[] { "Lucky Star Games", "幸运星游戏", "Juegos Estrella de la Suerte" } },
        { 1055, new[] { "Quantum Minds", "量子智脑", "Mentes Cuánticas" } },

        // ---- GameConfig.Company descriptions ----
        { 1060, new[] { "A mining company that digs gems on the planet's moons.", "在星球的卫星上开采宝石的矿业公司。", "Una minera que extrae gemas en las lunas del planeta." } },
        { 1061, new[] { "A factory group that takes production contracts.", "承接生产合同的工厂集团。", "Un grupo fabril que acepta contratos de producción." } },
        { 1062, new[] { "An accounting firm that knows every tax rule.", "精通所有税务规则的会计公司。", "Una firma contable que conoce todas las normas fiscales." } },
        { 1063, new[] { "A freight company running the planet's data and cargo lines.", "经营星球数据与货运线路的物流公司。", "Una empresa que gestiona las líneas de datos y de carga del planeta." } },
        { 1064, new[] { "A game maker famous for its lucky draws.", "以幸运抽奖闻名的游戏公司。", "Un estudio de juegos famoso por sus sorteos." } },
        { 1065, new[] { "A research institute working on thinking machines.", "研究会思考的机器的研究所。", "Un instituto que investiga máquinas pensantes." } },

        // ---- GameConfig.Company black technologies ----
        { 1070, new[] { "Black technology: a hidden vault of 300 gems.", "黑科技：一座藏有300宝石的秘密宝库。", "Tecnología secreta: una cámara oculta con 300 gemas." } },
        { 1071, new[] { "Black technology: Contract Network. Unlocks the factory contract earn option.", "黑科技：合同网络。解锁工厂合同赚钱方式。", "Tecnología secreta: Red de contratos. Desbloquea la opción de ganancia del contrato de fábrica." } },
        { 1072, new[] { "Black technology: Tax Optimizer. Lowers your tax rate by 5 points (half as much at half of the shares).", "黑科技：税务优化。税率降低5个百分点（持有一半股份时效果减半）。", "Tecnología secreta: Optimizador fiscal. Baja tu tasa de impuestos 5 puntos (la mitad con la mitad de las acciones)." } },
        { 1073, new[] { "Black technology: Data Cloud. Unlocks the data center earn option.", "黑科技：数据云。解锁数据中心赚钱方式。", "Tecnología secreta: Nube de datos. Desbloquea la opción de ganancia del centro de datos." } },
        { 1074, new[] { "Black technology: Lucky Draw. The draw machine gives better robots.", "黑科技：幸运抽取。抽取机会给出更好的机器人。", "Tecnología secreta: Sorteo de la suerte. La máquina de sorteo da mejores robots." } },
        { 1075, new[] { "Black technology: Quantum Research, a research technology the Quantum Core needs.", "黑科技：量子研究，量子核心所需的研究科技。", "Tecnología secreta: Investigación cuántica, una tecnología de investigación que necesita el Núcleo cuántico." } },

        // ---- GameConfig.Earn ----
        { 1080, new[] { "Street repairs: fix appliances around town.", "街头维修：修理城里的电器。", "Reparaciones callejeras: arregla aparatos por la ciudad." } },
        { 1081, new[] { "Factory contract: run a production line for a day.", "工厂合同：运转一天生产线。", "Contrato de fábrica: dirige una cadena de producción durante un día." } },
        { 1082, new[] { "Data center job: keep the servers running.", "数据中心工作：保持服务器运转。", "Trabajo en el centro de datos: mantén los servidores en marcha." } },

        // ---- GameConfig.Event ----
        { 1090, new[] { "The Humans and the Insectoids both claim a mining moon. Option 1: back the Humans. Option 2: back the Insectoids.", "人类和虫族都声称拥有一颗矿业卫星。选项1：支持人类。选项2：支持虫族。", "Los Humanos y los Insectoides reclaman una luna minera. Opción 1: apoyar a los Humanos. Opción 2: apoyar a los Insectoides." } },
        { 1091, new[] { "The Androids want your robot designs, and the Crystallines want them kept secret. Option 1: share them with the Androids. Option 2: keep them secret.", "机械族想要你的机器人设计图，而晶族希望你保密。选项1：与机械族分享。选项2：保守秘密。", "Los Androides quieren tus diseños de robots y los Cristalinos quieren que sigan en secreto. Opción 1: compartirlos con los Androides. Opción 2: mantenerlos en secreto." } },
        { 1092, new[] { "A plague hits the Insectoid worlds. Option 1: send medical robots. Option 2: close your borders.", "瘟疫袭击了虫族的星球。选项1：派遣医疗机器人。选项2：关闭边境。", "Una plaga azota los mundos insectoides. Opción 1: enviar robots médicos. Opción 2: cerrar tus fronteras." } },

        // ---- GameConfig.Goal types ----
        { 1100, new[] { "Robots", "机器人", "Robots" } },
        { 1101, new[] { "Wealth", "财富", "Riqueza" } },
        { 1102, new[] { "Acquisitions", "收购", "Adquisiciones" } },
        { 1103, new[] { "Technology", "科技", "Tecnología" } },

        // ---- GameConfig.Goal texts (each names its goal's Target) ----
        { 1110, new[] { "Own 1 robot", "拥有1个机器人", "Ten 1 robot" } },
        { 1111, new[] { "Own 2 robots", "拥有2个机器人", "Ten 2 robots" } },
        { 1112, new[] { "Own 3 robots", "拥有3个机器人", "Ten 3 robots" } },
        { 1113, new[] { "Own 5 robots", "拥有5个机器人", "Ten 5 robots" } },
        { 1114, new[] { "Own 8 robots", "拥有8个机器人", "Ten 8 robots" } },
        { 1115, new[] { "Own 12 robots", "拥有12个机器人", "Ten 12 robots" } },
        { 1116, new[] { "Own 20 robots", "拥有20个机器人", "Ten 20 robots" } },
        { 1117, new[] { "Own 30 robots", "拥有30个机器人", "Ten 30 robots" } },
        { 1118, new[] { "Have 100,000 money", "拥有10万金钱", "Ten 100.000 de dinero" } },
        { 1119, new[] { "Have 1,000,000 money", "拥有100万金钱", "Ten 1.000.000 de dinero" } },
        { 1120, new[] { "Have 10,000,000 money", "拥有1000万金钱", "Ten 10.000.000 de dinero" } },
        { 1121, new[] { "Have 100,000,000 money", "拥有1亿金钱", "Ten 100.000.000 de dinero" } },
        { 1122, new[] { "Have 1,000,000,000 money", "拥有10亿金钱", "Ten 1.000.000.000 de dinero" } },
        { 1123, new[] { "Have 10,000,000,000 money", "拥有100亿金钱", "Ten 10.000.000.000 de dinero" } },
        { 1124, new[] { "Have 100,000,000,000 money", "拥有1000亿金钱", "Ten 100.000.000.000 de dinero" } },
        { 1125, new[] { "Have 1,000,000,000,000 money", "拥有1万亿金钱", "Ten 1.000.000.000.000 de dinero" } },
        { 1126, new[] { "Buy 1 company", "收购1家公司", "Compra 1 empresa" } },
        { 1127, new[] { "Buy 2 companies", "收购2家公司", "Compra 2 empresas" } },
        { 1128, new[] { "Buy 3 companies", "收购3家公司", "Compra 3 empresas" } },
        { 1129, new[] { "Buy 4 companies", "收购4家公司", "Compra 4 empresas" } },
        { 1130, new[] { "Buy 5 companies", "收购5家公司", "Compra 5 empresas" } },
        { 1131, new[] { "Buy 6 companies", "收购6家公司", "Compra 6 empresas" } },
        { 1132, new[] { "Gain 1 technology", "获得1项科技", "Consigue 1 tecnología" } },
        { 1133, new[] { "Gain 2 technologies", "获得2项科技", "Consigue 2 tecnologías" } },
        { 1134, new[] { "Gain 3 technologies", "获得3项科技", "Consigue 3 tecnologías" } },
        { 1135, new[] { "Gain 4 technologies", "获得4项科技", "Consigue 4 tecnologías" } },
        { 1136, new[] { "Gain 5 technologies", "获得5项科技", "Consigue 5 tecnologías" } },
        // the hidden NeedRepair goal 27 ("check repair")
        { 1137, new[] { "Keep your robots repaired", "保持机器人完好", "Mantén tus robots reparados" } },
        { 1138, new[] { "Own 50 robots", "拥有50个机器人", "Ten 50 robots" } },
        { 1139, new[] { "Have 10,000,000,000,000 money", "拥有10万亿金钱", "Ten 10.000.000.000.000 de dinero" } },
        // the hidden NeedRepair goal 30 ("check the unregistered account")
        { 1140, new[] { "Keep your books clean", "保持账目清白", "Mantén las cuentas limpias" } },

        // ---- GameConfig.Human ----
        { 1150, new[] { "The residents are calm.", "居民生活平静。", "Los vecinos están tranquilos." } },
        { 1151, new[] { "The residents grumble about your robots.", "居民对你的机器人有些抱怨。", "Los vecinos se quejan de tus robots." } },
        { 1152, new[] { "The residents protest against your robots.", "居民在抗议你的机器人。", "Los vecinos protestan contra tus robots." } },
        { 1153, new[] { "The residents are furious at your robots.", "居民对你的机器人非常愤怒。", "Los vecinos están furiosos con tus robots." } },
        { 1160, new[] { "Your robots work here in peace. The more jobs they finish, the more the residents notice them.", "你的机器人在这里平静地工作。它们完成的工作越多，越会引起居民的注意。", "Tus robots trabajan aquí en paz. Cuantos más trabajos terminan, más se fijan en ellos los vecinos." } },
        { 1161, new[] { "Some residents feel your robots take their jobs. Their grumbling cuts your income here a little. A deal can calm them.", "一些居民觉得你的机器人抢了他们的工作，他们的抱怨让你在这里的收入略有下降。交涉可以让他们平静下来。", "Algunos vecinos sienten que tus robots les quitan el trabajo. Sus quejas reducen un poco tus ingresos aquí. Un trato puede calmarlos." } },
        { 1162, new[] { "Residents march against your robots, and your income here drops. Make a deal before it gets worse.", "居民上街抗议你的机器人，你在这里的收入下降了。趁事态恶化前去交涉吧。", "Los vecinos se manifiestan contra tus robots y tus ingresos aquí bajan. Haz un trato antes de que empeore." } },
        { 1163, new[] { "The residents block your robots at every turn, and your income here suffers badly. Only a generous deal will calm them.", "居民处处阻挠你的机器人，你在这里的收入大受影响。只有慷慨的交涉才能让他们平静。", "Los vecinos bloquean a tus robots a cada paso y tus ingresos aquí sufren mucho. Solo un trato generoso los calmará." } },
        { 1170, new[] { "Hand out gifts", "分发礼物", "Repartir regalos" } },
        { 1171, new[] { "Pay compensation", "支付补偿", "Pagar compensaciones" } },
        { 1172, new[] { "Meet the leaders", "会见代表", "Reunirse con los líderes" } },
        { 1180, new[] { "Throw a street party", "举办街头派对", "Organizar una fiesta" } },
        { 1181, new[] { "Build a park", "修建公园", "Construir un parque" } },
        { 1182, new[] { "Fund a new school", "资助新学校", "Financiar una escuela" } },

        // ---- GameConfig.News choices ----
        { 1190, new[] { "Yes", "是", "Sí" } },
        { 1191, new[] { "No", "否", "No" } },
        { 1192, new[] { "Pay", "缴纳", "Pagar" } },
        { 1193, new[] { "Refuse", "拒绝", "Negarse" } },
        { 1194, new[] { "Welcome", "欢迎", "Recibir" } },
        { 1195, new[] { "Decline", "谢绝", "Rechazar" } },
        { 1196, new[] { "Sell", "出售", "Vender" } },
        { 1197, new[] { "Keep", "保留", "Conservar" } },
        { 1198, new[] { "Buy", "购买", "Comprar" } },
        { 1199, new[] { "Ignore", "忽略", "Ignorar" } },

        // ---- GameConfig.News table news ----
        { 1210, new[] { "Robot sales hit a record high across the planet.", "全球机器人销量创下新高。", "Las ventas de robots alcanzan un récord en todo el planeta." } },
        { 1211, new[] { "The government raises the company tax to {0}%.", "政府将企业税率提高到{0}%。", "El gobierno sube el impuesto de sociedades al {0}%." } },
        { 1212, new[] { "The government lowers the company tax to {0}%.", "政府将企业税率降低到{0}%。", "El gobierno baja el impuesto de sociedades al {0}%." } },

        // ---- GameConfig.Npc name patterns ({0} a number) ----
        { 1220, new[] { "Bolt-{0}", "螺栓{0}号", "Tornillo-{0}" } },
        { 1221, new[] { "Gear-{0}", "齿轮{0}号", "Engranaje-{0}" } },
        { 1222, new[] { "Nova-{0}", "新星{0}号", "Nova-{0}" } },
        { 1223, new[] { "Titan-{0}", "泰坦{0}号", "Titán-{0}" } },

        // ---- GameConfig.Pay ----
        { 1230, new[] { "Remove all ads", "移除所有广告", "Quitar todos los anuncios" } },
        { 1231, new[] { "Starter pack: 500 gems", "新手礼包：500宝石", "Pack de inicio: 500 gemas" } },
        { 1232, new[] { "1200 gems", "1200宝石", "1200 gemas" } },
        { 1233, new[] { "3000 gems", "3000宝石", "3000 gemas" } },
        { 1240, new[] { "$2.99", "¥18", "2,99 €" } },
        { 1241, new[] { "$0.99", "¥6", "0,99 €" } },
        { 1242, new[] { "$4.99", "¥30", "4,99 €" } },
        { 1243, new[] { "$9.99", "¥68", "9,99 €" } },
        { 1250, new[] { "-50%", "五折", "-50%" } },

        // ==== 600-699: strings of the new GameLogic code ====
        { 600, new[] { "{0} is built.", "{0}建造完成。", "{0} está construido." } },
        { 601, new[] { "A new robot has rolled off the line: {0}!", "新的机器人{0}出厂了！", "¡Un nuevo robot ha salido de la fábrica: {0}!" } },
        { 602, new[] { "Our agent at {0} has found its black technology!", "我们在{0}的特工找到了它的黑科技！", "¡Nuestro agente en {0} ha encontrado su tecnología secreta!" } },
        { 603, new[] { "Gained the black technology of {0}.", "获得了{0}的黑科技。", "Obtenida la tecnología secreta de {0}." } },
        { 604, new[] { "{0} is repaired.", "{0}修好了。", "{0} está reparado." } },
        { 605, new[] { "{0} went to work in {1}.", "{0}去{1}工作了。", "{0} se fue a trabajar en {1}." } },
        { 606, new[] { "{0} works for a company and cannot leave.", "{0}在公司任职，不能离开。", "{0} trabaja para una empresa y no puede irse." } },
        { 607, new[] { "No free work place left in {0}.", "{0}没有空闲的工作位置了。", "No quedan puestos libres en {0}." } },
        // the menu's title (a Language text of the menu scene)
        { 611, new[] { "Robot Company", "机器人公司", "Compañía de Robots" } },
        // messages the first commit wrote in Chinese only (GameLogic2, UI_ChooseRace, UI_Focus)
        { 612, new[] { "You already fought this race this round.", "已经战斗过", "Ya luchaste contra esta raza en esta ronda." } },
        { 613, new[] { "Battle result", "战斗结果", "Resultado de la batalla" } },
        { 614, new[] { "Race chosen: the game begins!", "选择成功，游戏开始", "Raza elegida: ¡empieza el juego!" } },
        { 615, new[] { "This code was already redeemed.", "已经兑换过了", "Este código ya se canjeó." } },
        { 616, new[] { "Wrong code.", "兑换码错误", "Código incorrecto." } },
        { 617, new[] { "Code redeemed.", "兑换成功", "Código canjeado." } },
    };
}
