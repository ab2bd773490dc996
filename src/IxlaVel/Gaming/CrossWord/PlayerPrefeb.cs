/*
 * Serializable record of player state: coins, scores, sound settings, level progress, and per-pack
 * flags, names and purchase data, all as public fields. The constructor fills every field through
 * SetDefaults, so any new instance starts from the same baseline. The XmlInclude attributes let an
 * XmlSerializer handle the PuzzleData, ImageData and Color values reachable from it.
 */
using UnityEngine;
using System;
using IxlaVel.Gaming.CrossWord;
using System.Collections.Generic;

namespace IxlaVel.Gaming.CrossWord
{
	[System.Serializable]
	[System.Xml.Serialization.XmlInclude(typeof(PuzzleData))]
	[System.Xml.Serialization.XmlInclude(typeof(ImageData))]
	[System.Xml.Serialization.XmlInclude(typeof(Color))]
	public class PlayerPrefeb
	{
		public int HighScore;
		public float ApplicationVersion;
		public DateTime LastFreeCoin;
		public float Coins;
		public bool IsSound;
		public bool IsSFX;
		public float SFXVolume;
		public float BGMusicVolume;
		public float MaxScratchPercent;
		public bool IsShowAds;
		public bool IsShowHelp;
		public bool IsAleradyRated;
		public bool IsFirstImageLoaded;
		public bool IsLevelDownload;
		public PuzzleData CurrentUnanswerdLevel;
		public PuzzleData[] CurrentUnansweredPackLevel;
		public List<PuzzleData> PlayedLevels;
		public List<PuzzleData>[] PlayedPackLevels;
		public float CurrentLevel;
		public float[] CurrentPackLevel;
		public bool IsFirstWordHelp;
		public bool IsSecondWordHelp;
		public float TotalLevels;
		public float[] TotalPackLevels;
		public bool isWordFilled;
		public bool isSharingCall;
		public bool IsFreeGameDownloaded;
		public bool isRevealCrossWord;
		public bool[] isRevealPackCrossWord;
		public int tempLevel;
		public int[] tempPackLevel;
		public bool IsDownloadNotificationSent;
		public bool DownloadWTW5;
		public bool DownloadWTW2n3;
		public bool DownloadWTW4;
		public bool[] IsPackCompleted;
		public int NoOfOldPacks;
		public bool[] isAnyPacksAdded;
		public bool isPurchagedFoodPack;
		public bool isPurchagedCelebPack;
		public bool isPurchagedSportsPack;
		public int NoOfPacks;
		public string BestSellerUrl;
		public string BestSellerIconUrl;
		public string BestSellerIconFilePath;
		public bool IsRewaredMrMalon;
		public bool AreDefaultPacksAdded;
		public List<string> AllPacksNames;
		public List<string> EveryPackInfo;
		public List<bool> IsPurchasedPack;
		public List<float> PurchaseCoins;
		public DateTime LastServerUpdateDate;


		/// <summary>
		/// An XmlSerializer builds an instance through this parameterless constructor before
		/// reading the stored values, so any field missing from the stored data keeps its default.
		/// </summary>
		public PlayerPrefeb()
		{
			SetDefaults();
		}

		public void SetDefaults()
		{
			// Twelve days before the current time.
			LastServerUpdateDate = DateTime.Now.Subtract(new System.TimeSpan(12, 0, 0, 0));
			ApplicationVersion = 5f;
			// The fixed timestamp is parsed with the invariant culture, so the result does not
			// depend on the device locale.
			LastFreeCoin = Convert.ToDateTime("05-May-2013 17:23:00", System.Globalization.CultureInfo.InvariantCulture);
			IsDownloadNotificationSent = false;
			Coins = 200;
			HighScore = 0;
			CurrentLevel = 1;
			// These two arrays hold eight literal entries, while the per-pack arrays below are
			// sized by GS.NO_OF_PACKS.
			CurrentPackLevel = new float[] { 1, 1, 1, 1, 1, 1, 1, 1 };
			TotalLevels = 1;
			TotalPackLevels = new float[] { 1, 1, 1, 1, 1, 1, 1, 1 };
			IsSound = true;
			IsSFX = true;
			BGMusicVolume = 60;
			SFXVolume = 60;
			IsShowAds = true;
			IsShowHelp = false;
			IsAleradyRated = false;
			IsFirstWordHelp = false;
			IsSecondWordHelp = false;
			CurrentUnanswerdLevel = null;
			// The per-pack arrays hold one slot per pack and start as nulls, false values or
			// zeros.
			CurrentUnansweredPackLevel = new PuzzleData[GS.NO_OF_PACKS];
			isWordFilled = false;
			isSharingCall = false;
			IsFreeGameDownloaded = false;
			isRevealCrossWord = false;
			isRevealPackCrossWord = new bool[GS.NO_OF_PACKS];
			DownloadWTW5 = false;
			DownloadWTW2n3 = false;
			DownloadWTW4 = false;
			tempLevel = 0;
			tempPackLevel = new int[GS.NO_OF_PACKS];
			PlayedLevels = new List<PuzzleData>();
			// Eight empty lists, one per pack slot, so each list can be appended to without a null
			// check.
			PlayedPackLevels = new List<PuzzleData>[] { 
		new List<PuzzleData>(),new List<PuzzleData>(),new List<PuzzleData>(),new List<PuzzleData>(),new List<PuzzleData>(),new List<PuzzleData>(),new List<PuzzleData>(),new List<PuzzleData>()};
			IsPackCompleted = new bool[GS.NO_OF_PACKS];
			NoOfOldPacks = 0;
			isAnyPacksAdded = new bool[GS.NO_OF_PACKS];
			isPurchagedFoodPack = false;
			isPurchagedCelebPack = false;
			isPurchagedSportsPack = false;
			NoOfPacks = GS.NO_OF_PACKS;
			BestSellerUrl = "http://bestseller.example/app";
			BestSellerIconUrl = "http://bestseller.example/icon";
			BestSellerIconFilePath = string.Empty;
			IsRewaredMrMalon = false;
			AreDefaultPacksAdded = false;
			// These pack lists start empty, so code that reads them by pack index needs entries
			// added first.
			AllPacksNames = new List<string>();
			EveryPackInfo = new List<string>();
			IsPurchasedPack = new List<bool>();
			PurchaseCoins = new List<float>();
		}
	}
}
