using System;
using System.Reflection;
using System.Threading;

namespace wstimer
{
    class Program
    {
        /// <summary>
        /// The full path of the entry executable file. It is used only in exception messages.
        /// </summary>
        static string selfFilePath = Assembly.GetEntryAssembly().Location;

        /// <summary>
        /// Waits for time milliseconds. When message is true, it prints one line before and one
        /// after the wait.
        /// </summary>
        static void sleep(int time, Boolean message)
        {
            //a negative time is invalid (-1 would wait forever); every caller shows help for this.
            if (time < 0) throw new ArgumentOutOfRangeException("time");
            //check output message option active ?
            if (message)
            {
                //inform about the started wait time.
                messageSender("Success: description:'timer started for " + time + " milliseconds'.");
                //sleep action
                Thread.Sleep(time);
                //inform about the ended wait time.
                messageSender("Success: description:'timer stopped'.");
            }
            //else sleep without output message.
            else
            {
                //sleep action
                Thread.Sleep(time);
            }
        }
        //custom console messager
        static void messageSender(string message)
        {
            Console.WriteLine(DateTime.Now.ToString("[H:mm:ss] ") + message);
        }

        //custon console messager
        static void messageException(string level)
        {
            try //custom try for 'messageException'
            {
                //check the exception in which class.
                switch (level)
                {
                    //inform the exception in 'Main'.
                    case "Main":
                        //error message
                        messageSender("Exception: description:'internal application exception at static void main class', location:'" + selfFilePath + "'.");
                        break;
                    //inform the exception in 'messageHelp'.
                    case "messageHelp":
                        //error message
                        messageSender("Exception: description:'internal application exception at private static void messagehelp class', location:'" + selfFilePath + "'.");
                        break;
                }
            }
            catch (Exception) { } //custom catch for 'messageException';
        }

        //message help
        static void messageHelp()
        {
            try //custom try for messageHelp'.
            {
                // "/?", "/t" and "/h" are accepted alongside the dash forms, though the text lists
                // only the dash forms.
                Console.WriteLine("Usage :\n\n   wstimer -t:<time> [-h]\n\nOptions :\n\n   -?          Show this help page.\n   -t:<time>   Wait for specified time in millisecond at time brackets with return message alerting on wait at start to end.\n   -h          Hide the return message alerting on wait at start to end.");
            }
            catch (Exception) //custom catch for 'messageHelp'
            {
                messageException("messageHelp");
            }
        }

        /// <summary>
        /// Accepted forms are "-t:&lt;time&gt;" alone (with messages) and "-t:&lt;time&gt; -h" or
        /// "-h -t:&lt;time&gt;" (silent), with "/" allowed in place of "-". Anything else shows
        /// help. Arguments after the second are ignored.
        /// </summary>
        static void Main(string[] args)
        {
            try //custom try for 'Main'
            {

                try //custom try for 'args[0]'.
                {
                    //two types of execution
                    switch (args[0])
                    {
                        //First command execution.
                        case "-?":
                            messageHelp();
                            break;
                        case "/?":
                            messageHelp();
                            break;
                        // Hide-first order. A missing args[1] throws IndexOutOfRangeException,
                        // which this inner catch does not handle, so the outer catch in Main shows
                        // help.
                        case "-h":
                            //custom try for 'arg[1]'.
                            try
                            {
                                //split the argument with valid colon and validate according to the required arguments.
                                string[] parameters = args[1].Split(':');
                                //check tghe second argument.
                                switch (parameters[0])
                                {
                                    //check with first starting command argument.
                                    case "-t":
                                        //check the second argumets is a valid integer.
                                        Int32 time;
                                        if (Int32.TryParse(parameters[1], out time))//integer is valid.
                                        {
                                            //call sleep action void method.
                                            sleep(time, false);
                                        }
                                        else //integer is invalid.
                                        {
                                            messageHelp();
                                        }
                                        break;
                                    //check with manual starting command argument.
                                    case "/t":
                                        //check the second argument is a valid integer.
                                        Int32 mtime;
                                        if (Int32.TryParse(parameters[1], out mtime)) //integer is valid.
                                        {
                                            //call sleep action void method.
                                            sleep(mtime, false);
                                        }
                                        else//integer is invalid.
                                        {
                                            messageHelp();
                                        }
                                        break;
                                    default: //invalid argument is passed.
                                        messageHelp();
                                        break;
                                }
                            }
                            catch (ArgumentOutOfRangeException)
                            {
                                messageHelp();
                            }
                            break;
                        // Same handling as "-h". The two blocks must be kept in step.
                        case "/h":
                            //custom try for 'arg[1]'.
                            try
                            {
                                //split the argument with valid colon and validate according to the required arguments.
                                string[] parameters = args[1].Split(':');
                                //check tghe second argument.
                                switch (parameters[0])
                                {
                                    //check with first starting command argument.
                                    case "-t":
                                        //check the second argumets is a valid integer.
                                        Int32 time;
                                        if (Int32.TryParse(parameters[1], out time))//integer is valid.
                                        {
                                            //call sleep action void method.
                                            sleep(time, false);
                                        }
                                        else //integer is invalid.
                                        {
                                            messageHelp();
                                        }
                                        break;
                                    //check with manual starting command argument.
                                    case "/t":
                                        //check the second argument is a valid integer.
                                        Int32 mtime;
                                        if (Int32.TryParse(parameters[1], out mtime)) //integer is valid.
                                        {
                                            //call sleep action void method.
                                            sleep(mtime, false);
                                        }
                                        else//integer is invalid.
                                        {
                                            messageHelp();
                                        }
                                        break;
                                    default: //invalid argument is passed.
                                        messageHelp();
                                        break;
                                }
                            }
                            catch (ArgumentOutOfRangeException)
                            {
                                messageHelp();
                            }
                            break;
                        //Second command execution.
                        default:
                        {
                            //validate the argument is valid.
                            string[] parameters = args[0].Split(':');
                            Int32 time;
                            // Parsing happens before the inner try, so "-t" with no colon throws
                            // IndexOutOfRangeException here, which only the outer catch in Main
                            // handles, and that shows help. Any part after a second colon is
                            // ignored, so "-t:500:9" waits 500.
                            Boolean isvalidInteger = Int32.TryParse(parameters[1], out time); //check the timing is an valid integer.
                            //Try for '[1]' valudation.
                            try
                            {
                                //check the argument is valid.
                                if (isvalidInteger && (parameters[0] == "-t" || parameters[0] == "/t"))
                                {
                                    //check the second argument is valid or not.
                                    switch (args[1])
                                    {
                                        case "-h":
                                            //call sleep action without message option.
                                            sleep(time, false);
                                            break;
                                        case "/h":
                                            //call sleep action without message option.
                                            sleep(time, false);
                                            break;
                                        default : //invalid argument was paased.
                                            messageHelp();
                                            break;
                                    }
                                }
                                else//invalid arguments are passed.
                                {
                                    messageHelp();
                                }
                            }
                            catch (IndexOutOfRangeException)//Second command execution for single argument.
                            {
                                //call sleep action with message option for single argument.
                                sleep(time, true);

                            }
                            break;
                        }
                    }

                }
                catch (ArgumentOutOfRangeException)
                {
                    messageHelp();
                }
            }
            catch (Exception)//custom catch for 'Main'.
            {
                messageHelp();
            }
        }
    }
}
