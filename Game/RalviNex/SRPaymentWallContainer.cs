/*
 * Reads payment wall offers out of a Java container object through JNI and rebuilds each one as
 * plain C# objects. The container is handed in through the write-only nativeObject property, and
 * it must be set before containsKey or getPaymentWall is called, because both dereference it. A
 * lookup by ad key fetches the Java wall and copies its fields one call at a time. Its slot list
 * is turned into an array of slots. Each slot in turn converts its merchandise, merchandise lists
 * and two Java maps. Merchandise can hold further merchandise lists, so the conversion recurses as
 * deep as the Java data goes.
 */
using System;
using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;

namespace RalviNex
{
	public class SRPaymentWallContainer
	{

		/// <summary>
		/// Write-only: this setter is the only way to store the Java container, so containerJO
		/// stays null until it runs.
		/// </summary>
		public AndroidJavaObject nativeObject {
			set {
				this.containerJO = value;
			}
		}

		public long hashKey;

		public SRPaymentWallContainer()
		{
		}

		/// <summary>
		/// Forwards to the private JNI call; the key is passed to Java unchanged.
		/// </summary>
		public bool containsKey(string paymentWallAdKey)
		{
			return this._containsKey(paymentWallAdKey);
		}

		public SRPaymentWall getPaymentWall(string paymentWallAdKey)
		{
			return this._getPaymentWall(paymentWallAdKey);
		}

		#region Private methods

		private bool _containsKey(string paymentWallAdKey)
		{
			// Calls the Java container's containsKey with the key string and marshals the Java
			// boolean back.
			return this.containerJO.Call<bool>("containsKey", new object[]{paymentWallAdKey});
		}

		private SRPaymentWall _getPaymentWall(string paymentWallAdKey)
		{
			// Fetches the Java wall for the key; every field below is read from this reference by
			// its own JNI getter call.
			AndroidJavaObject wallJO = this.containerJO.Call<AndroidJavaObject>("get", new object[]{paymentWallAdKey});

			// String and int fields are copied directly. The slot list goes through
			// getPaymentWallSlotArrayFromList, so paymentWallSlots is null when Java returns no
			// list.
			SRPaymentWall returnWall = new SRPaymentWall {
				paymentWallHeading = wallJO.Call<string>("getPaymentWallHeading", new object[0]),
				shortTitle = wallJO.Call<string>("getShortTitle", new object[0]),
				longTitle = wallJO.Call<string>("getLongTitle", new object[0]),
				currencyTitle = wallJO.Call<string>("getCurrencyTitle", new object[0]),
				callToAction = wallJO.Call<string>("getCallToAction", new object[0]),
				adExtra = wallJO.Call<string>("getAdExtra", new object[0]),
				paymentWallKey = wallJO.Call<string>("getPaymentWallKey", new object[0]),
				paymentWallAdKey = wallJO.Call<string>("getPaymentWallAdKey", new object[0]),
				locale = wallJO.Call<string>("getLocale", new object[0]),
				kind = wallJO.Call<string>("getKind", new object[0]),
				urgency = wallJO.Call<string>("getUrgency", new object[0]),
				paymentWallId = wallJO.Call<string>("getPaymentWallId", new object[0]),
				defaultSlotPosition = wallJO.Call<int>("getDefaultSlotPosition", new object[0]),
				paymentWallSlots = getPaymentWallSlotArrayFromList(wallJO.Call<AndroidJavaObject>("getPaymentWallSlots", new object[0])),
				signedJson = wallJO.Call<string>("getSignedJson", new object[0]),
				signature = wallJO.Call<string>("getSignature", new object[0]),
				extra = wallJO.Call<string>("getExtra", new object[0]),
				origin = wallJO.Call<string>("getOrigin", new object[0]),
			};

			return returnWall;
		}

		private SRPaymentWallSlot getPaymentWallSlot(AndroidJavaObject wallSlotJO)
		{
			// Builds one slot. baseAmount and redemptionValue become C# dictionaries, merchandise
			// becomes an SRMerchandise, and both adjustment lists become arrays, or null when
			// absent.
			SRPaymentWallSlot returnWallSlot = new SRPaymentWallSlot {
				title = wallSlotJO.Call<string>("getTitle", new object[0]),
				subTitle = wallSlotJO.Call<string>("getSubTitle", new object[0]),
				adjustment = wallSlotJO.Call<string>("getAdjustment", new object[0]),
				badge = wallSlotJO.Call<string>("getBadge", new object[0]),
				baseAmount = baseAmountToDictionary(wallSlotJO.Call<AndroidJavaObject>("getBaseAmount", new object[0])),
				displayPosition = wallSlotJO.Call<int>("getDisplayPosition", new object[0]),
				merchandise = getMerchandise(wallSlotJO.Call<AndroidJavaObject>("getMerchandise", new object[0])),
				isDefaultSlot = wallSlotJO.Call<bool>("isDefaultSlot", new object[0]),
				sku = wallSlotJO.Call<string>("getSku", new object[0]),
				adjustmentVirtualCurrencyMerchandise = getMerchandiseArrayFromList(wallSlotJO.Call<AndroidJavaObject>("getAdjustmentVirtualCurrencyMerchandise", new object[0])),
				adjustmentInGameItemMerchandise = getMerchandiseArrayFromList(wallSlotJO.Call<AndroidJavaObject>("getAdjustmentInGameItemMerchandise", new object[0])),
				baseCurrencyPrice = wallSlotJO.Call<string>("getBaseCurrencyPrice", new object[0]),
				baseCurrencyOriginalPrice = wallSlotJO.Call<string>("getBaseCurrencyOriginalPrice", new object[0]),
				originalPriceSku = wallSlotJO.Call<string>("getOriginalPriceSku", new object[0]),
				extra = wallSlotJO.Call<string>("getExtra", new object[0]),
				redemptionValue = redemptionValueToDictionary(wallSlotJO.Call<AndroidJavaObject>("getRedemptionValue", new object[0])),
			};

			return returnWallSlot;
		}

		/// <summary>
		/// Converts a Java list by calling toArray and then unwrapping the Object[]. A null wrapper
		/// or a zero raw pointer gives null, while an empty list gives a zero-length array.
		/// </summary>
		private SRPaymentWallSlot[] getPaymentWallSlotArrayFromList(AndroidJavaObject wallSlotArrayListJO)
		{
			if(wallSlotArrayListJO != null && wallSlotArrayListJO.GetRawObject() != IntPtr.Zero)
			{
				AndroidJavaObject wallSlotArrayJO = wallSlotArrayListJO.Call<AndroidJavaObject>("toArray", new object[0]);
				return getPaymentWallSlotArray(wallSlotArrayJO);
			}
			return null;
		}

		private SRPaymentWallSlot[] getPaymentWallSlotArray(AndroidJavaObject wallSlotArrayJO)
		{
			if(wallSlotArrayJO != null && wallSlotArrayJO.GetRawObject() != IntPtr.Zero)
			{
				// ConvertFromJNIArray wraps each Java element in its own AndroidJavaObject, so the
				// result is in the list's order.
				AndroidJavaObject[] wallSlotJOArray = AndroidJNIHelper.ConvertFromJNIArray<AndroidJavaObject[]>(wallSlotArrayJO.GetRawObject());

				SRPaymentWallSlot[] returnWallSlotArray = new SRPaymentWallSlot[wallSlotJOArray.Length];
				for(int i = 0; i < wallSlotJOArray.Length; i++)
				{
					returnWallSlotArray[i] = getPaymentWallSlot(wallSlotJOArray[i]);
				}
				return returnWallSlotArray;
			}
			return null;
		}

		/// <summary>
		/// Recursive with getMerchandiseArrayFromList. The in-game item and virtual currency lists
		/// are converted back through this method, so bundles nest to whatever depth the Java
		/// objects have.
		/// </summary>
		private SRMerchandise getMerchandise(AndroidJavaObject merchandiseJO)
		{
			SRMerchandise returnMerchandise = new SRMerchandise {
				referenceCode = merchandiseJO.Call<string>("getReferenceCode", new object[0]),
				sku = merchandiseJO.Call<string>("getSku", new object[0]),
				extra = merchandiseJO.Call<string>("getExtra", new object[0]),
				isBundleMerchandise = merchandiseJO.Call<bool>("isBundleMerchandise", new object[0]),
				shortName = merchandiseJO.Call<string>("getShortName", new object[0]),
				shortNamePlural = merchandiseJO.Call<string>("getShortNamePlural", new object[0]),
				amount = merchandiseJO.Call<string>("getAmount", new object[0]),
				name = merchandiseJO.Call<string>("getName", new object[0]),
				inGameItemMerchandise = getMerchandiseArrayFromList(merchandiseJO.Call<AndroidJavaObject>("getInGameItemMerchandise", new object[0])),
				virtualCurrencyMerchandise = getMerchandiseArrayFromList(merchandiseJO.Call<AndroidJavaObject>("getVirtualCurrencyMerchandise", new object[0])),
			};

			return returnMerchandise;
		}

		/// <summary>
		/// Same null-or-array rule as the slot list version: a missing list yields null, not an
		/// empty array.
		/// </summary>
		private SRMerchandise[] getMerchandiseArrayFromList(AndroidJavaObject merchandiseArrayListJO)
		{
			if(merchandiseArrayListJO != null && merchandiseArrayListJO.GetRawObject() != IntPtr.Zero)
			{
				AndroidJavaObject merchandiseArrayJO = merchandiseArrayListJO.Call<AndroidJavaObject>("toArray", new object[0]);
				return getMerchandiseArray(merchandiseArrayJO);
			}
			return null;
		}

		private SRMerchandise[] getMerchandiseArray(AndroidJavaObject merchandiseArrayJO)
		{
			if(merchandiseArrayJO != null && merchandiseArrayJO.GetRawObject() != IntPtr.Zero)
			{
				AndroidJavaObject[] merchandiseJOArray = AndroidJNIHelper.ConvertFromJNIArray<AndroidJavaObject[]>(merchandiseArrayJO.GetRawObject());

				SRMerchandise[] returnMerchandiseArray = new SRMerchandise[merchandiseJOArray.Length];
				for(int i = 0; i < merchandiseJOArray.Length; i++)
				{
					returnMerchandiseArray[i] = getMerchandise(merchandiseJOArray[i]);
				}
				return returnMerchandiseArray;
			}
			return null;
		}

		/// <summary>
		/// Reads a Java map by taking keySet, converting it to a string array, and calling get for
		/// each key. An empty map yields an empty dictionary rather than null. Keys come from a
		/// set, so Add meets no duplicates.
		/// </summary>
		private static Dictionary<string, string> baseAmountToDictionary(AndroidJavaObject mapJO)
		{
			Dictionary<string, string> returnDict = new Dictionary<string, string>();

			AndroidJavaObject keysetJO = mapJO.Call<AndroidJavaObject>("keySet", new object[0]);
			AndroidJavaObject keyArrayJO = keysetJO.Call<AndroidJavaObject>("toArray", new object[0]);
			if(keyArrayJO != null)
			{
				if(keyArrayJO.GetRawObject() != IntPtr.Zero)
				{
					string[] keyArray = AndroidJNIHelper.ConvertFromJNIArray<string[]>(keyArrayJO.GetRawObject());

					foreach(string key in keyArray)
					{
						string value = mapJO.Call<string>("get", new object[]{key});
						returnDict.Add(key, value);
					}
				}
			}
			return returnDict;
		}

		/// <summary>
		/// Same key walk as baseAmountToDictionary, but the values are Java boxed numbers. For
		/// example, a map holding "gems" -&gt; 500 gives a dictionary entry "gems" = 500L.
		/// </summary>
		private static Dictionary<string, long> redemptionValueToDictionary(AndroidJavaObject mapJO)
		{
			Dictionary<string, long> returnDict = new Dictionary<string, long>();

			AndroidJavaObject keysetJO = mapJO.Call<AndroidJavaObject>("keySet", new object[0]);
			AndroidJavaObject keyArrayJO = keysetJO.Call<AndroidJavaObject>("toArray", new object[0]);
			if(keyArrayJO != null)
			{
				if(keyArrayJO.GetRawObject() != IntPtr.Zero)
				{
					string[] keyArray = AndroidJNIHelper.ConvertFromJNIArray<string[]>(keyArrayJO.GetRawObject());

					foreach(string key in keyArray)
					{
						// get returns an object reference, so longValue is called on it to unwrap
						// the number.
						long value = mapJO.Call<AndroidJavaObject>("get", new object[]{key}).Call<long>("longValue", new object[0]);
						returnDict.Add(key, value);
					}
				}
			}
			return returnDict;
		}

		#endregion

		#region Private Members

		/// <summary>
		/// Set only through nativeObject; every private read method goes through this reference.
		/// </summary>
		private AndroidJavaObject containerJO;
		#endregion
	}
}
