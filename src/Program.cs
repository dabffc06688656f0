/*
 * Reads the operation from the first argument, checks that the argument count fits it, hands the
 * remaining arguments to GetSet3DES and prints the result.
 */
using System;

namespace SetConnString
{
    class Program
    {
        static void Main(string[] args)
        {
            if(args.Length == 2 && args[0] == "encrypt")
            {
                Console.WriteLine(GetSet3DES.GetEncryptString(args[1]));
            }
            else if(args.Length == 2 && args[0] == "decrypt")
            {
                Console.WriteLine(GetSet3DES.GetDecryptString(args[1]));
            }
            else if(args.Length == 3 && args[0] == "check")
            {
                Console.WriteLine(GetSet3DES.CheckString(args[1], args[2]));
            }
            else
            {
                // Any other count or operation word, including no arguments, ends here, so a
                // mistyped command never reaches GetSet3DES.
                Console.WriteLine("usage: SetConnString encrypt VALUE | decrypt ENCRYPTED | check VALUE ENCRYPTED");
            }
        }
    }
}
