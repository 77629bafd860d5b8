using System;
using System.IO;
using System.Runtime.CompilerServices;
using Shark;
using Xunit;

public class TablesTests
{
    private static DataInstance<T> ReadTable<T>(string name, [CallerFilePath] string source = "") where T : class, IDataUnit, new()
    {
        string dir = Path.Combine(Path.GetDirectoryName(source), "..", "Resources", "Table");
        DataInstance<T> table = new DataInstance<T>();
        table.Load(File.ReadAllText(Path.Combine(dir, name + ".txt")));
        return table;
    }

    [Fact]
    public void ListColumnsSplitOnSemicolonsAndAnEmptyCellIsAnEmptyList()
    {
        FB_FlashDaTingReward row = new FB_FlashDaTingReward();
        row.Load("201\t3\t30120002\t20000005;0\t1;0");
        Assert.Equal(2, row.RewardIDListLength);
        Assert.Equal(20000005, row.GetRewardIDList(0));
        Assert.Equal(0, row.GetRewardIDList(1));

        row.Load("202\t3\t30120002\t\t");
        Assert.Equal(0, row.RewardIDListLength);
        Assert.Equal(0, row.RewardCountListLength);

        FB_CameraEffect effect = new FB_CameraEffect();
        effect.Load("2\t2\t1;0.25");
        Assert.Equal(0.25f, FBTools.GetListFloat(effect.GetParamList, effect.ParamListLength)[1]);
    }

    [Fact]
    public void ServerListRowsReadTheCdnColumnOrder()
    {
        Tab_fwqlist row = new Tab_fwqlist();
        row.Load("4\tS4\t127.0.0.1\t7000\t1\t0\t3912312000\t40\t104\r");
        Assert.Equal(7000, row.Port);
        Assert.Equal(3912312000L, row.ServerStartTime);
        Assert.Equal(104, row.WorldId);
        Assert.Throws<FormatException>(() => row.Load("4\tS4\t127.0.0.1"));
    }

    /// <summary>
    /// Flags and data ids in the tables are cast to the mission enums, and text ids go to
    /// StrDictionary: each must name a real member / row.
    /// </summary>
    [Fact]
    public void TableIdsNameEnumMembersAndDictionaryRows()
    {
        DataInstance<FB_StrDictionary> dict = ReadTable<FB_StrDictionary>("StrDictionary");

        foreach (FB_QQDaTingReward r in ReadTable<FB_QQDaTingReward>("QQDaTingReward").ListData)
        {
            if (r.Type != (int)QQDaTingUI.TabType.Daily)
            {
                Assert.True(Enum.IsDefined(typeof(EMissionFlagId), r.Flag), "QQDaTingReward " + r.ID);
            }
        }
        foreach (FB_QQDaWanKaReward r in ReadTable<FB_QQDaWanKaReward>("QQDaWanKaReward").ListData)
        {
            Type t = r.Type == (int)EQQDaWanKaRewardType.Once ? typeof(EMissionFlagId) : typeof(EMissionDataId);
            Assert.True(Enum.IsDefined(t, r.Flag), "QQDaWanKaReward " + r.ID);
        }
        foreach (FB_CopySceneLimit r in ReadTable<FB_CopySceneLimit>("CopySceneLimit").ListData)
        {
            Assert.True(r.CoolDownTimeMDID == -1 || Enum.IsDefined(typeof(EMissionDataId), r.CoolDownTimeMDID));
        }
        foreach (FB_FlashDaTingReward r in ReadTable<FB_FlashDaTingReward>("FlashDaTingReward").ListData)
        {
            if (r.Type == (int)EFlashFuliType.VipDailyGift)
            {
                Assert.True(Enum.IsDefined(typeof(EMissionDataId), 2901 + r.Param - 1), "VIP " + r.Param);
            }
            else
            {
                Assert.NotNull(dict.GetDataById(r.Param));
            }
        }
        foreach (FB_DiamondGongZhenAll r in ReadTable<FB_DiamondGongZhenAll>("DiamondGongZhenAll").ListData)
        {
            Assert.Equal(3, r.AttrIdListLength);
            for (int i = 0; i < 3; i++)
            {
                Assert.NotNull(dict.GetDataById(r.GetAttrIdList(i)));
            }
        }
    }
}
