/*
 * Maps each avatar accessory value to its display name in Japanese and English. Awake fills both
 * tables, and each lookup picks one from GlobalState's language at that moment, so a language
 * change applies to the next lookup. Japanese uses the Japanese table, and any other language uses
 * the English one. None maps to an empty string in both.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game.Language{
	public class Avatar : MonoBehaviour {
		private Dictionary<AvatarState.Param,string> japan_dict= new Dictionary<AvatarState.Param, string> ();
		private Dictionary<AvatarState.Param,string> english_dict= new Dictionary<AvatarState.Param, string> ();
		
		public void Awake(){
			_japaneseSetting ();
			_englishSetting ();
		}
		
		/// <summary>
		/// Indexing throws KeyNotFoundException for a Param missing from the chosen table, so a new
		/// Param needs an entry in both.
		/// </summary>
		public string getMessage(AvatarState.Param ap){
			GlobalState.LanguageStatus type = GlobalState.Instance.viewLanguageStatus;
			switch (type) {
			case GlobalState.LanguageStatus.Japanese:
				// Reads GlobalState.Instance, so it needs the singleton to have run Awake before
				// any lookup.
				return japan_dict [ap];
			default:
				return english_dict [ap];
			}
		}
		
		void _japaneseSetting(){
			// None
			japan_dict.Add (AvatarState.Param.None, string.Empty);
			// Bonus
			japan_dict.Add (AvatarState.Param.Sunglasses, "サングラス");
			japan_dict.Add (AvatarState.Param.Afro, "アフロ");
			japan_dict.Add (AvatarState.Param.Unicorn, "ユニコーンの角");
			japan_dict.Add (AvatarState.Param.Championbelt, "チャンピオンベルト");
			// bronze
			japan_dict.Add (AvatarState.Param.Cape, "マント");
			japan_dict.Add (AvatarState.Param.Bat, "釘いれバット");
			japan_dict.Add (AvatarState.Param.Bandana, "神風のはちまき");
			// silver
			japan_dict.Add (AvatarState.Param.Gasmask, "ガスマスク");
			japan_dict.Add (AvatarState.Param.Skull, "骸骨マスク");
			japan_dict.Add (AvatarState.Param.Devilwings, "悪魔のはね");
			japan_dict.Add (AvatarState.Param.Angelwings, "天使のはね");
			// gold
			japan_dict.Add (AvatarState.Param.Samurai, "ちょんまげ");
			japan_dict.Add (AvatarState.Param.Gentleman, "貴族的なひげ");
			japan_dict.Add (AvatarState.Param.Tophat, "トップハット");
			// platinum
			japan_dict.Add (AvatarState.Param.Piercings, "ピアス");
		}
		
		void _englishSetting(){
			// None
			english_dict.Add (AvatarState.Param.None, string.Empty);
			// Bonus
			english_dict.Add(AvatarState.Param.Sunglasses,"SUNGLASSES");
			english_dict.Add(AvatarState.Param.Afro,"AFRO");
			english_dict.Add(AvatarState.Param.Unicorn,"UNICORN HORN");
			english_dict.Add(AvatarState.Param.Championbelt,"CHAMPION BELT");
			// bronze
			english_dict.Add(AvatarState.Param.Cape,"CAPE");
			english_dict.Add(AvatarState.Param.Bat,"BAT");
			english_dict.Add(AvatarState.Param.Bandana,"BANDANA");
			// silver
			english_dict.Add(AvatarState.Param.Gasmask,"GAS MASK");
			english_dict.Add(AvatarState.Param.Skull,"SKULL MASK");
			english_dict.Add(AvatarState.Param.Devilwings,"DEVIL WINGS");
			english_dict.Add(AvatarState.Param.Angelwings,"ANGEL WINGS");
			// gold
			english_dict.Add(AvatarState.Param.Samurai,"SAMURAI HAIR");
			english_dict.Add(AvatarState.Param.Gentleman,"GENTLEMAN'S MUSTACHE");
			english_dict.Add(AvatarState.Param.Tophat,"TOP HAT");
			// platinum
			english_dict.Add(AvatarState.Param.Piercings,"PIERCINGS");
		}
	}
}
