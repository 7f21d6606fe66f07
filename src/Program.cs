/*
 * Runs a GPS generator client through a fixed scenario: NMEA logging on, a start position, speed
 * and course, ten seconds running, then a new target and speed for ten more seconds before
 * stopping.
 */
using System;
using GpsGeneratorApi;

namespace ApiTest
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                // The using block disposes the client even when a call throws, before either catch
                // runs.
                using (IApiClient api = new ApiClient())
                {
                    api.SetNmeaLogSettings(true, "C:\\temp\\gpsgen\\", "apitest");
                    api.SetPosition(20.430108, -76.302665);
                    api.SetSpeed(123, SpeedUnits.Knots);
                    api.SetCource(45);
                    api.Start();
                    System.Threading.Thread.Sleep(TimeSpan.FromSeconds(10));
                    api.MoveTo(22.24, -79.57);
                    api.SetSpeed(10, SpeedUnits.MetersPerSec);
                    System.Threading.Thread.Sleep(TimeSpan.FromSeconds(10));
                    api.Stop();
                }
            }
            catch (AggregateException aex)
            {
                // Only inner exception messages are printed here; other exceptions are printed
                // whole below.
                foreach (var ex in aex.InnerExceptions)
                    Console.WriteLine(ex.Message);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }

            Console.WriteLine("Press ENTER to exit");
            Console.ReadLine();
        }
    }
}
