// Stand-in for the GPS generator program and its API.
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace GpsGeneratorApi;

public enum SpeedUnits
{
    Knots,
    MetersPerSec
}

public interface IApiClient : IDisposable
{
    void SetNmeaLogSettings(bool enabled, string folder, string prefix);
    void SetPosition(double lat, double lon);
    void SetSpeed(double speed, SpeedUnits units);
    void SetCource(double course);
    void Start();
    void MoveTo(double lat, double lon);
    void Stop();
}

public class ApiClient : IApiClient
{
    string log;
    double lat, lon, knots, course;
    Timer timer;

    public void SetNmeaLogSettings(bool enabled, string folder, string prefix) =>
        log = enabled ? Path.Combine(folder.Replace('\\', '/'), prefix + ".nmea") : null;

    public void SetPosition(double lat, double lon) => (this.lat, this.lon) = (lat, lon);

    public void SetSpeed(double speed, SpeedUnits units) =>
        knots = units == SpeedUnits.Knots ? speed : speed * 3600 / 1852;

    public void SetCource(double course) => this.course = course;

    public void MoveTo(double lat, double lon) =>
        course = (double.Atan2Pi((lon - this.lon) * double.CosPi(this.lat / 180), lat - this.lat) * 180 + 360) % 360;

    public void Start()
    {
        if (log != null)
            Directory.CreateDirectory(Path.GetDirectoryName(log));
        timer = new Timer(Tick, null, 0, 1000);
    }

    void Tick(object state)
    {
        if (log != null)
            File.AppendAllText(log, string.Format(CultureInfo.InvariantCulture,
                "$GPRMC,{0:HHmmss},A,{1:0000.0000},{2},{3:00000.0000},{4},{5:0.0},{6:0.0},{0:ddMMyy},,\n",
                DateTime.UtcNow, DegMin(lat), lat < 0 ? "S" : "N", DegMin(lon), lon < 0 ? "W" : "E", knots, course));
        double step = knots / 216000;
        lat += step * double.CosPi(course / 180);
        lon += step * double.SinPi(course / 180) / double.CosPi(lat / 180);
    }

    static double DegMin(double angle) => Math.Abs((int)angle * 100 + angle % 1 * 60);

    public void Stop() => timer?.Dispose();

    public void Dispose() => Stop();
}
