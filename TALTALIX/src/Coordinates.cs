/// <summary>
/// Holds a latitude and longitude pair that is set once through the constructor and can only be
/// read afterwards.
/// </summary>
public class Coordinates
{
    public Coordinates(double latitude, double longitude)
    {
        Latitude = latitude;
        Longitude = longitude;
    }

    public double Latitude
    {
        get;
        private set;
    }

    public double Longitude
    {
        get;
        private set;
    }
}
