using Game.Battle.Wrestlers;
using Game.BattleAnime;
using Game.UI.Battle;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Battle.Item
{
	public class SpeedUp
	{
		/// <summary>
		/// スピードアップを獲得した時のエフェクトを発生させます。
		/// </summary>
		/// <param name="player">プレイヤー</param>
		public static void AddEffectToPlayer(Player player)
		{
			GameObject.Find("BattleAnimeManager").GetComponent<Game.BattleAnime.Manager>().item(Effect.EFFECT_TYPE_SPEED_UP, player.gameObject);
			Vector3 newVelocity = player.GetComponent<Rigidbody>().velocity;
			float maxSpeedUp;
			float plusPower;
			GameObject successNotification;
			Text notificationText;
			Config.PlayerConfig playerConfig;

			// The boost is read from the saved selected character, not from the fighter that
			// picked up the item.
			playerConfig = Config.Instance.playerConfigAt((Config.Character)Game.SaveData.Progress.SelectedCharacterID);
			maxSpeedUp = playerConfig.Speed.Maximum * 0.7f;
			// Adds 70% of max speed in the current direction: speed 2 plus 3 gives a factor of
			// 2.5. A player standing still has no direction to speed up in and stays still.
			plusPower = (newVelocity.magnitude + maxSpeedUp) / newVelocity.magnitude;
			if (newVelocity.magnitude > 0f) player.GetComponent<Rigidbody>().velocity *= plusPower;
			
			// スピードアップ通知を出す
			successNotification = Object.Instantiate(Resources.Load("UI/SuccessNotification"), player.transform.position, Quaternion.identity) as GameObject;
			notificationText = successNotification.transform.FindChild("Default/Text").gameObject.GetComponent<Text>();
			Color color = new Color(0.498039f, 1f, 0f);
			notificationText.text = "SPEED UP!";
			notificationText.color = color;
			player.GetComponent<Game.Sound.Manager>().playerSpeedUpSound();
			player.GetComponent<Player>().ResetFeverTime();
		}
	}
}
