/*
 * Tracks a decoder connection's state, stores values parsed from reply lines in a private
 * ParamManager, and builds speed command strings. Each reply is split at commas and semicolons.
 * The first field becomes a setting name and the second its text, and any later fields are
 * ignored.
 */
using System;
using System.Collections.Generic;

namespace OblaRio
{
    public class SmileComm
    {
        /// <summary>
        /// Byte-backed values start at 1, so the type's default of zero matches no named state; the
        /// constructor sets None explicitly.
        /// </summary>
        public enum DecoderState : Byte
        {
            None = 0x01,
            FoundDrive = 0x02,
            FoundSerial = 0x03,
        }

        private ParamManager paramManager;

        public DecoderState State;

        public string ComPort;
        public string FirmVersion;
        public string DecoderType;
        public string SoundDataInfo;

        public Boolean Communicating;


        public SmileComm()
        {
            paramManager = new ParamManager();

            State = DecoderState.None;

            FirmVersion = "";
            ComPort = "";
            DecoderType = "";

            Communicating = false;
        }

        public void ChangeState(DecoderState inState)
        {
            State = inState;
        }

        public DecoderState GetState()
        {
            return State;
        }

        /// <summary>
        /// A later reply with the same name overwrites the earlier value. Lines with fewer than two
        /// fields are skipped. Example: "ver,1.2;" splits into ver, 1.2 and an empty field, and
        /// stores ver with text 1.2.
        /// </summary>
        public void AnalyzeReceiveReply(List<string> received)
        {
            char[] sep = new char[2] { ',', ';' };
            for (int i = 0; i < received.Count; i++)
            {
                var words = received[i].Split(sep);
                if (words.Length >= 2)
                {
                    paramManager.SetParam(words[0], words[1]);
                }
            }
        }


        public string GetParam(string key)
        {
            return paramManager.GetParam(key);
        }

        /// <summary>
        /// speedコマンドを送信する
        /// </summary>
        /// <param name="inSpeed">1023～0</param>
        /// <param name="inDir">0～2</param>
        /// <returns>送信コマンド</returns>
        public String SendSpdCommand(Int32 inSpeed, Int32 inDir)
        {
            int speed;

            speed = inSpeed;

            if (speed < 0) speed = 0;
            else if (speed >= 1023) speed = 1023;

            return "spd," + speed.ToString() + "," + inDir.ToString() + ";";
        }
    }

    /// <summary>
    /// A plain record of a port's name, vid, pid and description strings.
    /// </summary>
    struct ComPort
    {
        public string name;
        public string vid;
        public string pid;
        public string description;
    };

}
