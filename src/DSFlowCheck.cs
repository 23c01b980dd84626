/*
 * Holds a static check that takes a command and three parameters and returns a string result,
 * which starts empty.
 */
using System;

namespace OblaRio
{
    public static class DSFlowCheck
    {

        /// <summary>
        /// ファンクションブロックが使用できるか
        /// </summary>
        public static String CheckFlowFunction(String inCmd, String inPrm1, String inPrm2, String inPrm3)
        {
            String ret = "";

            return ret;
        }
    }
}
