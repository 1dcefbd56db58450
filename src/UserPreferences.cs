/*
 * Holds two static link strings, readable from anywhere without an instance.
 */
using UnityEngine;

public class UserPreferences : MonoBehaviour
{

    public static string moreAppsLink = "https://play.google.com/store/apps/developer?id=Example+Studio";
    public static string rateUsLink = "https://play.google.com/store/apps/details?id=com.example.stickmanhero";


}
