/*
 * Declares seventeen manager classes in GameFramework. None has fields or methods, so each is only
 * a type with a default constructor.
 */
namespace GameFramework
{
    public class FriendManager { }

    public class GuildManager { }

    public class MailManager { }

    public class AuctionManager { }

    public class MarryManager { }

    public class QuestionManager { }

    public class RankManager { }

    public class TeamManager { }

    public class ChatManager { }

    public class EquipSetStoneManager { }

    public class EquipFusionManager { }

    public class DestinyManager { }

    public class ShenWangDianManager { }

    public class ZhanJiaManager { }

    public class SoulPowerManager { }

    public class NewSkillSceneManager { }

    public class XingYuRacingManager { }
}
