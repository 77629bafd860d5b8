/*
 * Exercises the table loader, the timer manager and the event manager through small, hand-built
 * inputs. The table tests feed tab-separated text to DataInstance<T>.Load and then read rows back
 * by id and in list order. Those rows come through the shared provider singleton or through a
 * fresh table. The timer tests call TimerManager.Update with absolute clock values and count
 * callbacks. The event tests register handlers on a new CEventManager and record what each
 * FireEvent reaches.
 */
using System;
using System.Collections.Generic;
using Xunit;

/// <summary>
/// xUnit runs the classes of one named collection one after another, which matters because this
/// test loads into the process-wide DataInstance&lt;Tab_gonggao&gt;.Instance.
/// </summary>
[Collection("Game")]
public class NoticeTableTests
{
    [Fact]
    public void NoticeRowsLoadFromTabSeparatedText()
    {
        // The header starts with '#', row 1 ends in \r\n and a blank line sits between the rows,
        // so all three must be tolerated; "TRUE" must read as true and "no" as false.
        string text = "#ID\tName\tRightTitle\tContent\tSignatureName\tSignatureDate\tSignatureVisible\n" +
                      "1\tUpdate\tNews\tServers open at ten\tTeam\t2024-03-07\tTRUE\r\n" +
                      "\n" +
                      "2\tEvent\tFun\tDouble drops\tGM\t2024-03-08\tno\n";
        DataInstance<Tab_gonggao>.Instance.Load(text);

        Tab_gonggao first = Tab_gonggaoProvider.Instance.GetDataById(1);
        Assert.True(first.SignatureVisible);
        Assert.False(Tab_gonggaoProvider.Instance.GetDataById(2).SignatureVisible);
        Assert.Equal(new[] { 1, 2 }, Tab_gonggaoProvider.Instance.ListData.ConvertAll(r => r.ID).ToArray());
    }
}

public class DataInstanceTests
{
    /// <summary>
    /// The first tab column is the id and the second is the name; int.Parse makes a non-numeric id
    /// throw FormatException, which BadRowThrowsAndKeepsOldRows relies on.
    /// </summary>
    public class Row : IDataUnit
    {
        public int Id;
        public string Name;

        public void Load(string dataRow)
        {
            string[] cols = dataRow.Split('\t');
            Id = int.Parse(cols[0]);
            Name = cols[1];
        }

        public int GetId()
        {
            return Id;
        }
    }

    [Fact]
    public void CommentAndBlankLinesAreSkippedAndMissIsNull()
    {
        DataInstance<Row> table = new DataInstance<Row>();
        // The empty line, the spaces-only line and both '#' lines are skipped, leaving rows 7 and
        // 9; the "#8" line counts as a comment, so id 8 is absent.
        table.Load("# id\tname\n\n7\tseven\n   \n#8\tcomment\n9\tnine");

        Assert.Equal(2, table.ListData.Count);
        Assert.Equal("seven", table.GetDataById(7).Name);
        Assert.Null(table.GetDataById(8));

        // A row added straight to ListData, as the server-list fallback does, is found by id too.
        table.ListData.Add(new Row { Id = 8, Name = "eight" });
        Assert.Equal("eight", table.GetDataById(8).Name);
    }

    [Fact]
    public void LoadReplacesRowsAndLaterDuplicateWins()
    {
        DataInstance<Row> table = new DataInstance<Row>();
        table.Load("1\told\n2\ttwo");
        // The second Load drops rows 1 and 2; id 3 appears twice, and the later row replaces the
        // earlier one in both ListData and the id dictionary.
        table.Load("3\tthree\n3\tthird");

        Assert.Null(table.GetDataById(1));
        Assert.Single(table.ListData);
        Assert.Equal("third", table.GetDataById(3).Name);
        Assert.Same(table.ListData[0], table.GetData()[3]);
    }

    [Fact]
    public void BadRowThrowsAndKeepsOldRows()
    {
        DataInstance<Row> table = new DataInstance<Row>();
        table.Load("1\tone");

        // "x" fails int.Parse on the second row, so the whole Load is expected to fail with the
        // old row 1 intact and row 2 never added.
        Assert.Throws<FormatException>(() => table.Load("2\ttwo\nx\tbad"));
        Assert.Equal("one", table.GetDataById(1).Name);
        Assert.Null(table.GetDataById(2));
    }
}

public class TimerManagerTests
{
    [Fact]
    public void DelayThenIntervalUntilRepeatCountIsUsed()
    {
        TimerManager timers = new TimerManager();
        // Update takes the current time, not a step, so the timer's 2-second delay counts from 10.
        timers.Update(10f);
        List<object> calls = new List<object>();
        int id = timers.AddTimer(2f, 1f, 3, false, p => calls.Add(p), "x");

        // Trace: 11.9 is before 10+2, so nothing fires; 12 fires; 12.5 is within the 1-second
        // interval; 13 and 14 fire, using the 3 repeats; at 15 the timer is already gone.
        timers.Update(11.9f);
        Assert.Empty(calls);
        timers.Update(12f);
        timers.Update(12.5f);
        timers.Update(13f);
        timers.Update(14f);
        timers.Update(15f);

        Assert.Equal(new object[] { "x", "x", "x" }, calls.ToArray());
        Assert.False(timers.HasTimer(id));
    }

    [Fact]
    public void ForeverTimerRunsUntilRemovedAndRunNowFiresAtOnce()
    {
        TimerManager timers = new TimerManager();
        timers.Update(0f);
        int count = 0;
        // A repeat count of -1 means no limit, and runNow=true fires the callback once inside
        // AddTimer.
        int id = timers.AddTimer(0f, 1f, -1, true, p => count++, null);
        Assert.Equal(1, count);

        for (int second = 0; second < 5; second++)
        {
            timers.Update(second);
        }
        // With a zero delay, Update(0) fires and then 1, 2, 3 and 4 each fire, so five calls
        // follow the first for a total of 6.
        Assert.Equal(6, count);

        timers.RemoveTimer(id);
        timers.Update(10f);
        Assert.Equal(6, count);
    }
}

public class CEventManagerTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so these counters start empty in every test.
    /// </summary>
    private int m_Plain;
    private readonly List<int> m_Args = new List<int>();

    private void OnPlain()
    {
        m_Plain++;
    }

    private void OnInt(int value)
    {
        m_Args.Add(value);
    }

    [Fact]
    public void IntPayloadReachesIntHandlersAndPlainHandlersRunToo()
    {
        CEventManager events = new CEventManager();
        events.RegisterEvent<int>(EEventType.Event_UpdteFlashDaTing, OnInt);
        events.RegisterEvent(EEventType.Event_UpdteFlashDaTing, OnPlain);

        events.FireEvent(EEventType.Event_UpdteFlashDaTing, 3);
        events.FireEvent(EEventType.Event_UpdteFlashDaTing);

        // Only the int-typed handler gets the payload 3, while the parameterless handler runs on
        // both fires.
        Assert.Equal(new[] { 3 }, m_Args.ToArray());
        Assert.Equal(2, m_Plain);
    }

    [Fact]
    public void HandlerRegisteredTwiceRunsOnceAndUnregisterStopsIt()
    {
        CEventManager events = new CEventManager();
        events.RegisterEvent(EEventType.Event_MissionChange, OnPlain);
        events.RegisterEvent(EEventType.Event_MissionChange, OnPlain);
        events.FireEvent(EEventType.Event_MissionChange);
        Assert.Equal(1, m_Plain);

        events.UnRegisterEvent(EEventType.Event_MissionChange, OnPlain);
        events.FireEvent(EEventType.Event_MissionChange);
        Assert.Equal(1, m_Plain);
    }

    [Fact]
    public void ThrowingHandlerDoesNotStopTheOthers()
    {
        CEventManager events = new CEventManager();
        // The first handler throws; the assertion expects FireEvent to catch it and still call
        // OnInt.
        events.RegisterEvent<int>(EEventType.Event_QQDaTingRewardInit, v => throw new InvalidOperationException());
        events.RegisterEvent<int>(EEventType.Event_QQDaTingRewardInit, OnInt);

        events.FireEvent(EEventType.Event_QQDaTingRewardInit, 2);

        Assert.Equal(new[] { 2 }, m_Args.ToArray());
    }
}
