/*
 * Declares a static logging method that takes one message string.
 */
namespace elrovo
{
    class Logger
    {
        public static void LogMessageToFile(string message)
        {           
        }
  
    }
}
