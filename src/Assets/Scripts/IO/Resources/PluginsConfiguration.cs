/*
 * Central table of build-time identifiers for the game's plugins: the store key, the push project
 * number, the ad and analytics app ids, and the ids that the two platform services use for each
 * leaderboard and achievement. Game code names a leaderboard or achievement by enum member and
 * looks up the platform string in the matching dictionary. Every enum member that is ever
 * submitted therefore needs an entry in both dictionaries of its kind. Everything is static and
 * set in field initializers, so nothing depends on the component being in a scene or on call
 * order.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour but declares no instance members; all data is reached through the
/// type name.
/// </summary>
public class PluginsConfiguration : MonoBehaviour
{
    public static readonly string appVersion = "1.33";
    public static readonly string gcmProjectNumber = "YOUR_GCM_PROJECT_NUMBER";
    public static readonly string googlePublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
    public static readonly string SupersonicAndroidAppID = "YOUR_SUPERSONIC_ANDROID_APP_ID";
    public static readonly string SupersonicIOSAppID = "YOUR_SUPERSONIC_IOS_APP_ID";

    /// <summary>
    /// Members carry explicit numbers, so adding or reordering members leaves the existing values
    /// unchanged; a new member needs its own unique number.
    /// </summary>
    public enum Leaderboards
    {
        /// <summary>
        /// Kept apart from the per-level range 1 to 11.
        /// </summary>
        totalScore = 1001,
        zone_I = 1,
        factory_I = 2,
        zone_II = 3,
        factory_II = 4,
        zone_III = 5,
        zone_IV = 6,
        airport_I = 7,
        storm_drains_I = 8,
        storm_drains_II = 9,
        airport_II = 10,
        harbour_I = 11,
        /// <summary>
        /// Has no entry in googleLeaderboards or gameCenterLeaderboards, so an indexer lookup with
        /// it throws KeyNotFoundException, while TryGetValue returns false.
        /// </summary>
        none = 999
    }

    /// <summary>
    /// Each member is a key into adColonyZones; a member added without an entry there makes that
    /// lookup fail.
    /// </summary>
    public enum VideoAdsZones
    {
        defaultZone
    }

    /// <summary>
    /// Implicit numbering 0 to 19 follows declaration order, so inserting a member shifts the
    /// numbers of every member after it. All 20 members appear in both achievement dictionaries,
    /// listed there in a different order, which does not matter for lookup.
    /// </summary>
    public enum Achievements
    {
		finishTutorial,
		unlock2ndSeason,
		get1Star,
		get2Stars,
		get3Stars,
		drift45,
		drift60,
		drift90,
		drift120,
		new_car,
		truck,
		selfie,
		social,
		share_score,
		visitShop,
		visitGarage,
		driftAddicted,
		earnCash,
		earnBulletTime,
		earnExtraTime
    }

    public static readonly string adMobAndroidInterstitialId = "YOUR_ADMOB_ANDROID_INTERSTITIAL_ID";
    public static readonly string adMobIOSInterstitialId = "YOUR_ADMOB_IOS_INTERSTITIAL_ID";
    
    public static readonly string flurryAndroidId = "YOUR_FLURRY_ANDROID_ID";
    public static readonly string flurryiOSId = "YOUR_FLURRY_IOS_ID";

    //Adcolony
    public static readonly string adColonyAppId = "YOUR_ADCOLONY_APP_ID";
    /// <summary>
    /// Static readonly fixes only the reference: entries in this and the dictionaries below can
    /// still be added or changed at run time, since Dictionary is mutable.
    /// </summary>
    public static readonly Dictionary<VideoAdsZones, string> adColonyZones = new Dictionary<VideoAdsZones, string>{
        {VideoAdsZones.defaultZone, "YOUR_ADCOLONY_ZONE_ID"}
    };

	//Leaderboards
	public static readonly Dictionary<Leaderboards, string> googleLeaderboards = new Dictionary<Leaderboards, string>{
		{Leaderboards.totalScore, "CgkI--LjzbkREAIQFQ"},
		{Leaderboards.zone_I, "CgkI--LjzbkREAIQFg"},
		{Leaderboards.factory_I, "CgkI--LjzbkREAIQGA"},
		{Leaderboards.zone_II, "CgkI--LjzbkREAIQGQ"},
		{Leaderboards.factory_II, "CgkI--LjzbkREAIQGg"},
		{Leaderboards.zone_III, "CgkI--LjzbkREAIQGw"},
		{Leaderboards.zone_IV, "CgkI--LjzbkREAIQHA"},
		{Leaderboards.airport_I, "CgkI--LjzbkREAIQHQ"},
		{Leaderboards.storm_drains_I, "CgkI--LjzbkREAIQFw"},
		{Leaderboards.storm_drains_II, "CgkI--LjzbkREAIQHg"},
		{Leaderboards.airport_II, "CgkI--LjzbkREAIQHw"},
		{Leaderboards.harbour_I, "CgkI--LjzbkREAIQIA"},
	};

	//Achievements
	public static readonly Dictionary<Achievements, string> googleAchievements = new Dictionary<Achievements, string>{
		{Achievements.finishTutorial, "CgkI--LjzbkREAIQAQ"},
		{Achievements.unlock2ndSeason, "CgkI--LjzbkREAIQAg"},
		{Achievements.get1Star, "CgkI--LjzbkREAIQAw"},
		{Achievements.get2Stars, "CgkI--LjzbkREAIQBA"},
		{Achievements.get3Stars, "CgkI--LjzbkREAIQBQ"},
		{Achievements.drift45, "CgkI--LjzbkREAIQBg"},
		{Achievements.drift60, "CgkI--LjzbkREAIQCA"},
		{Achievements.drift90, "CgkI--LjzbkREAIQCQ"},
		{Achievements.drift120, "CgkI--LjzbkREAIQBw"},
		{Achievements.selfie, "CgkI--LjzbkREAIQCg"},
		{Achievements.share_score, "CgkI--LjzbkREAIQCw"},
		{Achievements.social, "CgkI--LjzbkREAIQDA"},
		{Achievements.driftAddicted, "CgkI--LjzbkREAIQDQ"},
		{Achievements.new_car, "CgkI--LjzbkREAIQDg"},
		{Achievements.truck, "CgkI--LjzbkREAIQDw"},
		{Achievements.visitShop, "CgkI--LjzbkREAIQEA"},
		{Achievements.visitGarage, "CgkI--LjzbkREAIQEQ"},
		{Achievements.earnCash, "CgkI--LjzbkREAIQEg"},
		{Achievements.earnExtraTime, "CgkI--LjzbkREAIQEw"},
		{Achievements.earnBulletTime, "CgkI--LjzbkREAIQFA"},
	};

	/// <summary>
	/// Keyed by the same Leaderboards members as googleLeaderboards, 12 entries covering all but
	/// none, so one enum value resolves on either platform service.
	/// </summary>
	public static readonly Dictionary<Leaderboards, string> gameCenterLeaderboards = new Dictionary<Leaderboards, string>{
		{Leaderboards.totalScore, "com.ai.driftzonetrucks.total_score_new"},
		{Leaderboards.zone_I, "com.ai.driftzonetrucks.zoneI_score"},
		{Leaderboards.factory_I, "com.ai.driftzonetrucks.factoryI_score"},
		{Leaderboards.zone_II, "com.ai.driftzonetrucks.zoneII_score"},
		{Leaderboards.factory_II, "com.ai.driftzonetrucks.factoryII_score"},
		{Leaderboards.zone_III, "com.ai.driftzonetrucks.zoneIII_score"},
		{Leaderboards.zone_IV, "com.ai.driftzonetrucks.zoneIV_score"},
		{Leaderboards.airport_I, "com.ai.driftzonetrucks.airportI_score"},
		{Leaderboards.storm_drains_I, "com.ai.driftzonetrucks.storm_drainsI_score"},
		{Leaderboards.storm_drains_II, "com.ai.driftzonetrucks.storm_drainsII_score"},
		{Leaderboards.airport_II, "com.ai.driftzonetrucks.airportII_score"},
		{Leaderboards.harbour_I, "com.ai.driftzonetrucks.harbourI_score"},
	};

	/// <summary>
	/// Mirrors googleAchievements member for member; a new Achievements member must be added here
	/// and there, or the lookup on one platform throws KeyNotFoundException.
	/// </summary>
	public static readonly Dictionary<Achievements, string> gameCenterAchievements = new Dictionary<Achievements, string>{
		{Achievements.finishTutorial, "com.ai.driftzonetrucks.finish_tutorial"},
		{Achievements.unlock2ndSeason, "com.ai.driftzonetrucks.unlock_2nd_season"},
		{Achievements.get1Star, "com.ai.driftzonetrucks.get_1_star"},
		{Achievements.get2Stars, "com.ai.driftzonetrucks.get_2_stars"},
		{Achievements.get3Stars, "com.ai.driftzonetrucks.get_3_stars"},
		{Achievements.drift45, "com.ai.driftzonetrucks.drift_45"},
		{Achievements.drift60, "com.ai.driftzonetrucks.drift_60"},
		{Achievements.drift90, "com.ai.driftzonetrucks.drift_90"},
		{Achievements.drift120, "com.ai.driftzonetrucks.drift_120"},
		{Achievements.selfie, "com.ai.driftzonetrucks.selfie"},
		{Achievements.share_score, "com.ai.driftzonetrucks.share_score"},
		{Achievements.social, "com.ai.driftzonetrucks.social"},
		{Achievements.driftAddicted, "com.ai.driftzonetrucks.drift_addicted"},
		{Achievements.new_car, "com.ai.driftzonetrucks.new_car"},
		{Achievements.truck, "com.ai.driftzonetrucks.truck"},
		{Achievements.visitShop, "com.ai.driftzonetrucks.visit_shop"},
		{Achievements.visitGarage, "com.ai.driftzonetrucks.visit_garage"},
		{Achievements.earnCash, "com.ai.driftzonetrucks.earn_cash"},
		{Achievements.earnExtraTime, "com.ai.driftzonetrucks.earn_extra_time"},
		{Achievements.earnBulletTime, "com.ai.driftzonetrucks.earn_bullet_time"},
	};
}
