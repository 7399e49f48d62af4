/*
 * Collects session settings through chained with-calls and turns them into either a JSON string or
 * an equivalent Java builder object. A new builder starts with the new-user flag false, the
 * lifetime value 0, and locale, tags and key-values all null. Null settings are left out of the
 * JSON and are not passed to the Java builder. The flag and the lifetime value are always emitted.
 */
using SimpleJSON;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RalviNex {
	public class SRSessionConfigurationBuilder {
		#region Public fields

		public bool isNewUser {
			get {
				return _isNewUser;
			}
		}

		public string uiLocale {
			get {
				return _uiLocale;
			}
		}

		public float rmtLifetimeValue {
			get {
				return _rmtLifetimeValue;
			}
		}

		public Dictionary<string, string> keyValues {
			get {
				return _keyValues;
			}
		}

		public string[] tags {
			get {
				return _tags;
			}
		}
		#endregion

		#region Public methods

		public SRSessionConfigurationBuilder() {
			this._isNewUser = false;
			this._rmtLifetimeValue = 0f;
			this._uiLocale = null;
			this._keyValues = null;
			this._tags = null;
		}

		public SRSessionConfigurationBuilder withUILocale(string uiLocale) {
			this._uiLocale = uiLocale;
			return this;
		}

		public SRSessionConfigurationBuilder withNewUserFlag(bool flag) {
			this._isNewUser = flag;
			return this;
		}

		public SRSessionConfigurationBuilder withRMTLifetimeValue(float rmtLifetimeValue) {
			this._rmtLifetimeValue = rmtLifetimeValue;
			return this;
		}

		public SRSessionConfigurationBuilder withTags(string[] tags) {
			// Clones the array so later changes to the caller's array do not reach the builder; a
			// null argument throws NullReferenceException.
			this._tags = (string[])tags.Clone();
			return this;
		}

		public SRSessionConfigurationBuilder withKeyValues(Dictionary<string, string> kvpDictionary) {
			// Copies the dictionary for the same reason; a null argument makes the Dictionary
			// constructor throw ArgumentNullException.
			this._keyValues = new Dictionary<string, string>(kvpDictionary);
			return this;
		}

		public string serialise()
		{
			// For example, a builder with only withNewUserFlag(true) serialises to an object
			// holding isNewUser true and rmtLifetimeValue 0, with no uiLocale, tags or keyValues
			// keys.
			JSONNode result = new JSONObject();
			result["isNewUser"] = isNewUser;
			if(uiLocale != null) {
				result["uiLocale"] = uiLocale;
			}
			result["rmtLifetimeValue"] = rmtLifetimeValue;
			if(tags != null) {
				JSONNode tagsJSON = new JSONArray();
				for( int i = 0; i < tags.Length; i++ ) {
					// Index assignment appends in order, so the JSON array keeps the tags' order.
					tagsJSON[i] = tags[i];
				}
				result["tags"] = tagsJSON;
			}
			if(keyValues != null) {
				JSONNode keyValuesDictionary = new JSONObject();
				foreach(KeyValuePair<string, string> entry in keyValues) {
					keyValuesDictionary[entry.Key] = entry.Value;
				}
				result["keyValues"] = keyValuesDictionary;
			}
			return result.ToString();
		}

		public AndroidJavaObject getJavaObject() {
			AndroidJavaObject builderJO = new AndroidJavaObject("com.zendator.api.SessionConfigurationBuilder");

			if(uiLocale != null) {
				// The locale string goes to the one-argument Locale constructor, which takes it as
				// a language code.
				AndroidJavaObject localeJO = new AndroidJavaObject("java.util.Locale", uiLocale);
				builderJO.Call<AndroidJavaObject> ("withUiLocale", localeJO);
			}

			if(tags != null) {
				// A Java HashSet collapses duplicate tags and does not keep their order, unlike
				// the JSON array.
				AndroidJavaObject tagsJO = new AndroidJavaObject("java.util.HashSet");
				IntPtr objectIntPtr = tagsJO.GetRawObject();
				// The add method ID is looked up once. Each tag's JNI argument array is created
				// and then freed right after its call, so local references do not build up over
				// the loop.
				IntPtr addIntPtr = AndroidJNIHelper.GetMethodID(tagsJO.GetRawClass(), "add", "(Ljava/lang/Object;)Z");
				foreach( string tag in tags ) {
					object[] tagArgs = new object[1] { tag };
					jvalue[] tagJNIArgs = AndroidJNIHelper.CreateJNIArgArray( tagArgs );
					AndroidJNI.CallBooleanMethod( objectIntPtr,
						addIntPtr,
						tagJNIArgs );
					AndroidJNIHelper.DeleteJNIArgArray( tagArgs, tagJNIArgs );
				}
				builderJO.Call<AndroidJavaObject> ("withTags", tagsJO);
			}

			if(keyValues != null) {
				builderJO.Call<AndroidJavaObject> ("withKeyValues", ZendaTor.dictionaryToJO(keyValues));
			}

			// The new-user flag and lifetime value are always set, chaining on the object returned
			// by withNewUserFlag.
			builderJO.Call<AndroidJavaObject> ("withNewUserFlag", isNewUser).Call<AndroidJavaObject> ("withRmtLifetimeValue",
				rmtLifetimeValue);

			return builderJO;
		}

		#endregion

		#region Private Members

		private bool _isNewUser;

		private string _uiLocale;

		private float _rmtLifetimeValue;

		private Dictionary<string, string> _keyValues;

		private string[] _tags;

		#endregion
	}
}
