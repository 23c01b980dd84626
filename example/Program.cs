/*
 * Loads the settings from the XML file named first, if it exists, and runs Check on them. It then
 * puts the second argument at the front of the recent-file list, saves, and prints the five slots
 * and whether any listed file exists. Next it parses reply lines from standard input with
 * SmileComm. Last, it prints the speed command.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using OblaRio;

// 使い方: dotnet run --project example -- SETTINGS.xml FILE SPEED DIR < REPLY.txt
ParamManager param = new ParamManager();
if (File.Exists(args[0]))
{
    using (FileStream fs = new FileStream(args[0], FileMode.Open))
        param = (ParamManager)new XmlSerializer(typeof(ParamManager)).Deserialize(fs)!;
    param.Check();
}

param.AddRecentFiles(args[1]);
param.SaveToFile(args[0]);
for (int i = 0; i < 5; i++)
    Console.WriteLine("RECENT_FILES_" + i + ": " + param.GetRecentFile(i));
Console.WriteLine("CheckRecentFiles: " + param.CheckRecentFiles());

List<string> received = new List<string>();
string? line;
while ((line = Console.In.ReadLine()) != null)
    received.Add(line);

SmileComm comm = new SmileComm();
comm.AnalyzeReceiveReply(received);
foreach (string r in received)
{
    // The key is the text before the first comma or semicolon, which is where the reply parser
    // splits names.
    string name = r.Split(',', ';')[0];
    Console.WriteLine(name + " = " + comm.GetParam(name));
}

// Int32.Parse throws if the speed or direction argument is not a whole number.
Console.WriteLine(comm.SendSpdCommand(Int32.Parse(args[2]), Int32.Parse(args[3])));
