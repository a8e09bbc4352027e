/*
 * Exercises the settings and run-data storage in N2703DB against the shared "App" collection. The
 * settings test first empties sysCfg to check the fallback values, then writes a changed setting
 * and reads it back field by field. Its finally block writes N2703Helper.n2703Setting back, so
 * sysCfg has a row again for later tests. The run test stores a header under a unique name and
 * adds detail rows both one at a time and as a list. It then compares the paged detail reader with
 * the full reader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lornenix.Helper;
using Lornenix.Model;
using Lornenix.SQL;
using Xunit;

[Collection("App")]
public class DatabaseTests
{
    public DatabaseTests(AppFixture app) { }

    [Fact]
    public void SettingsComeBackAsWrittenAndAMissingRowGivesTheDefaults()
    {
        N2703Setting saved = N2703DB.GetN2703Setting();
        try
        {
            // With no row in sysCfg, GetN2703Setting falls back to port 8899, end-press index 3
            // and 14.70 atmospheric pressure.
            N2703DB.SQLite.ExecuteSql("delete from sysCfg;");
            N2703Setting defaults = N2703DB.GetN2703Setting();
            Assert.Equal(8899, defaults.DevicePort);
            Assert.Equal(3, defaults.EndPressIndex);
            Assert.Equal(14.70m, defaults.AtmPressure);

            saved.Flow = 12.5m;
            saved.Langs = 0;
            saved.Unit = 2;
            saved.ElevationIndex = 6;
            saved.NeedLeakCheck = 1;
            saved.HostPort = 5123;
            saved.AtmPressure = 13.03m;
            Assert.True(N2703DB.AddorUpdateN2703Cfg(saved));
            N2703Setting read = N2703DB.GetN2703Setting();
            // DeviceIP is not changed here, so it must still match the fixture's device address
            // after the round trip.
            Assert.Equal(AppFixture.DeviceIP, read.DeviceIP);
            Assert.Equal(12.5m, read.Flow);
            Assert.Equal(0, read.Langs);
            Assert.Equal(2, read.Unit);
            Assert.Equal(6, read.ElevationIndex);
            Assert.Equal(1, read.NeedLeakCheck);
            Assert.Equal(5123, read.HostPort);
            Assert.Equal(13.03m, read.AtmPressure);
            // LstRun is never assigned, so it must come back exactly as it was read.
            Assert.Equal(saved.LstRun, read.LstRun);
        }
        finally
        {
            // Runs even when an assertion fails, so sysCfg is never left empty or holding the
            // test's values.
            N2703DB.AddorUpdateN2703Cfg(N2703Helper.n2703Setting);
        }
    }

    [Fact]
    public void RunHeaderAndDetailsComeBackWithoutTheBackupRowInTheCount()
    {
        // The GUID suffix makes the name unique, so Single() below can only match this run.
        string name = "run-" + Guid.NewGuid().ToString("N");
        Assert.True(N2703DB.AddN2703Data(new N2703Data { Name = name, CreateTime = new DateTime(2026, 12, 1, 8, 30, 0) }));
        N2703Data header = N2703DB.GetAllN2703Data(name).Single();
        Assert.Equal(new DateTime(2026, 12, 1, 8, 30, 0), header.CreateTime);
        Assert.True(N2703DB.AddN2703DataDetail(new N2703DataDetail { NID = header.ID, Time = 0, Flow = 5.1, Press = -14.2, Unit = 0 }));
        var details = new List<N2703DataDetail>
        {
            new N2703DataDetail { NID = header.ID, Time = 5, Flow = 5.0, Press = -12.9, Unit = 0 },
            new N2703DataDetail { NID = header.ID, backup = "a&Leak Check Result,Pass" },
        };
        Assert.True(N2703DB.AddN2703DataDetailLst(details));

        // Three rows are stored: Time 0, Time 5 and one that carries only backup text. The paged
        // call returns 2 and fills N2703Helper.n2703DataDetails with the two timed rows. The full
        // read below still returns all 3.
        Assert.Equal(2, N2703DB.GetAllN2703DataDetailNew(header.ID, 0, 50));
        Assert.Equal(new[] { 0, 5 }, N2703Helper.n2703DataDetails.Select(d => d.Time));
        Assert.Equal(-12.9, N2703Helper.n2703DataDetails[1].Press);
        Assert.Equal(3, N2703DB.GetAllN2703DataDetail(header.ID).Count);
    }
}
