using System;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using TaltalixLib;

namespace ELMERIA
{
    /// <summary>
    /// Geocoding web API: GET [TALTALIX] GEOCODER?address=...&key=[TALTALIX] GEOCODER_KEY, answer in
    /// the geocoding JSON format (results[0].geometry.location.lat/lng).
    /// </summary>
    public class GoogleGeocoder
    {
        public string m_ErrorMsg = "";

        /// <summary>
        /// The coordinates of the address, or null when none is found.
        /// </summary>
        public Coordinates Geocode(string Address)
        {
            string url = CConfigTALTALIX.GetValue("TALTALIX", "GEOCODER", "https://maps.googleapis.com/maps/api/geocode/json");
            url += "?address=" + Uri.EscapeDataString(Address) + "&key=" + CConfigTALTALIX.GetValue("TALTALIX", "GEOCODER_KEY", "");
            try
            {
                string json;
                using (WebClient wc = new WebClient())
                {
                    wc.Encoding = System.Text.Encoding.UTF8;
                    json = wc.DownloadString(url);
                }
                Match lat = Regex.Match(json, "\"lat\"\\s*:\\s*(-?[0-9.]+)");
                Match lng = Regex.Match(json, "\"lng\"\\s*:\\s*(-?[0-9.]+)");
                if (!lat.Success || !lng.Success)
                    return null;
                return new Coordinates(double.Parse(lat.Groups[1].Value, CultureInfo.InvariantCulture), double.Parse(lng.Groups[1].Value, CultureInfo.InvariantCulture));
            }
            catch (Exception e)
            {
                m_ErrorMsg = e.Message;
                return null;
            }
        }
    }
}
