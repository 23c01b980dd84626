/*
 * Checks how SmileComm parses reply lines into name/value pairs and how it formats the speed
 * command.
 */
using System.Collections.Generic;
using OblaRio;
using Xunit;

public class SmileCommTests
{
    [Fact]
    public void ReplyLinesStoreFirstTwoFieldsAndLaterLinesOverwrite()
    {
        SmileComm comm = new SmileComm();
        // Each line splits on commas and semicolons into a name and a value. "lonely" has no
        // value, so it reads as empty. The second "ver" line overwrites the first.
        comm.AnalyzeReceiveReply(new List<string> { "ver,1.02;", "type;DS1,extra", "lonely", "ver,1.03" });
        Assert.Equal("1.03", comm.GetParam("ver"));
        Assert.Equal("DS1", comm.GetParam("type"));
        Assert.Equal("", comm.GetParam("lonely"));
    }

    [Fact]
    public void SpeedCommandHoldsSpeedWithinZeroTo1023()
    {
        SmileComm comm = new SmileComm();
        Assert.Equal("spd,512,1;", comm.SendSpdCommand(512, 1));
        // The speed is clamped into the range 0 to 1023: -5 becomes 0, and 2000 becomes 1023.
        Assert.Equal("spd,0,2;", comm.SendSpdCommand(-5, 2));
        Assert.Equal("spd,1023,0;", comm.SendSpdCommand(2000, 0));
    }
}
