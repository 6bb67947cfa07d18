/*
 * Network-synchronised player wrestler for multiplayer battles, built on Photon views and RPCs.
 * The owning client detects speed changes and broadcasts them, and every client, including the
 * sender, applies them through the matching *RPC handler. Damage is decided only on the master
 * client during a multi battle and then broadcast through DamageRPC. The first time a player goes
 * down, the owner reports its coin total to the master, and the master registers the down player
 * with MasterSync. InitRPC replaces the default status with the one MasterSync holds, and spawn
 * position, start force and HP bar colour all index by that status's number.
 */
using UnityEngine;
using Game.Battle;
using Game.Battle.Wrestlers.Characters;
using Game.BattleAnime.Player;
using Game.Battle.Avatar;
using Game.MultiPlayer;
using UnityEngine.UI;
using Game.UI;
using Game.Battle.Wrestlers.Motion.Players;

namespace Game.Battle.Wrestlers
{
	public class PlayerMulti :Player {

		/// <summary>
		/// Latch that makes the down handling in DamageRPC (coin report and SetDownPlayer) run
		/// once, even if further DamageRPC calls arrive after HP reaches zero.
		/// </summary>
		bool finishedDownAction = false;

		public PhotonView photonView; 
		public Status status;

		/// <summary>
		/// Four spawn points, one per side of the ring at the same height, indexed by status.number
		/// 0–3; StartAddFourceRPC also uses them as push directions.
		/// </summary>
		Vector3[] startPositions = {new Vector3 (-1.75f, 1.4f, 0f), new Vector3 (0f, 1.4f, 1.75f), new Vector3 (1.75f, 1.4f, 0f), new Vector3 (0f, 1.4f, -1.75f)}; 

		public override void Awake ()
		{
			finishedDownAction = false;

			// Placeholder until InitRPC assigns the status fetched from MasterSync.
			status = new Status ();

			base.Awake ();

			// GameObject.Find returns null when no object named Battle exists, so this line needs
			// that scene object.
			gameObject.transform.SetParent ( GameObject.Find("Battle").transform ); 

			photonView = GetComponent<PhotonView>();
		}

		public override void Update ()
		{
			base.Update ();

			// A downed wrestler has its velocity zeroed every frame so it stays put, and it reads
			// no jump input.
			if( IsDown() ){
				GetComponent<Rigidbody>().velocity = Vector3.zero;
				return;
			}

			// Only the owning client reads jump input, and only while the battle is running.
			if( photonView.isMine){
				if( !State.Instance.IsInBattle ){
					return ;
				}
				InputJump ();
			}


		}
		/// <summary>
		/// This and the next three handlers run on every client after photonView.RPC with
		/// PhotonTargets.All; they call the base versions directly so they don't re-enter the
		/// overrides below, which would send the RPC again.
		/// </summary>
		[RPC]
		void ChangeSpeedSlowRPC(){
			base.ChangeSpeedSlow ();
		}

		[RPC]
		void ChangeSpeedNormalRPC(){
			base.ChangeSpeedNormal ();
		}

		[RPC]
		void ChangeSpeedFastRPC(){
			base.ChangeSpeedFast ();
		}

		[RPC]
		void ChangeSpeedFeverRPC(){
			base.ChangeSpeedFever ();
		}

		[RPC]
		void DamageRPC( int damage ){
			playerSpeedAdjustment ();
			// Damage is applied locally through the base implementation, which bypasses the
			// master-only Damage override in this class.
			base.Damage ( damage );


			if ( ! IsDown() ){
				return ;
			}

			if( finishedDownAction ){
				return ;
			}

			finishedDownAction = true;

			// When the master owns this player, both blocks run on the same client.
			if( photonView.isMine ){
				GameObject.FindObjectOfType<MasterSync>().GetComponent<PhotonView>().RPC ("SendGetCoin", PhotonTargets.MasterClient, status.number, GlobalState.Instance.BattleGetCoin );
			}

			if( PhotonNetwork.isMasterClient ){
				GameObject.FindObjectOfType<MasterSync> ().SetDownPlayer (this);
			}
		}

		[RPC]
		void StartAddFourceRPC(){
			// Pushes outward from the ring centre along the spawn direction, e.g. number 2 gives
			// (1.75,1.4,0) normalised ≈ (0.78,0.62,0), times 0.01.
			GetComponent<Rigidbody> ().AddForce ( startPositions [ status.number ].normalized * 0.01f );
		}

		[RPC]
		void InitRPC( int joinPlayerNumber ){
			status = GameObject.FindWithTag ("NetworkManager").transform.FindChild ("MasterSync").GetComponent<Game.MultiPlayer.MasterSync> ().GetStatus (joinPlayerNumber);
			// The name starts with "Player", which makes ShowDamageNumber colour this wrestler's
			// numbers red.
			name = "Player" + joinPlayerNumber;
			gameObject.transform.position = startPositions [ status.number ];

			Muttan muttan = null;
			BuBu bubu = null;

			// Only Muttan and BuBu are handled here; each gets its character object and face
			// component, initialised with the status colour and avatar.
			switch (status.characterId) {
			case (int)Config.Character.Muttan: 
				muttan = CharacterFactory.Create (Config.Character.Muttan) as Muttan;
				Game.BattleAnime.Face.Characters.Muttan muttanFace = gameObject.AddComponent<Game.BattleAnime.Face.Characters.Muttan>();
				muttanFace.Init ( status.color , status.avator );
				break;
            case (int)Config.Character.BuBu:
                bubu = CharacterFactory.Create(Config.Character.BuBu) as BuBu;
                Game.BattleAnime.Face.Characters.BuBu bubuFace = gameObject.AddComponent<Game.BattleAnime.Face.Characters.BuBu>();
                bubuFace.Init(status.color, status.avator);
                break;
			}

			gameObject.AddComponent<Game.Battle.Wrestlers.Motion.Players.PlayerAction>();

			Game.Battle.Avatar.Main avatar = gameObject.AddComponent<Game.Battle.Avatar.Main>();

			avatar.InitAvatarId ( status.avator );
			avatar.change ( gameObject, status.avator, 1 );

			// The character is applied after the avatar is set up; BuBu first raises its HP bar
			// anchor to y 5.5.
			switch (status.characterId) {
			case (int)Config.Character.Muttan:
				InitializeWithCharacter (muttan);
				break;
            case (int)Config.Character.BuBu:
                transform.FindChild("HPBarPos").transform.localPosition = new Vector3(0, 5.5f, 0);
                InitializeWithCharacter(bubu);
                break;
			}

			HpBarChange ();
			transform.FindChild ("HPBar/Name").gameObject.GetComponent<Text> ().text = status.name;
			// The "you" icon is shown only on the client that owns this player.
			transform.FindChild ("HPBar/IcnYou").gameObject.SetActive ( photonView.isMine );
			gameObject.GetComponent<Game.BattleAnime.Player.Main>().MultiPlayStart ();
		}

		public override void InitializeWithCharacter (Character character)
		{
			Character = character;
			DamageAmount = 0;

			// Unlike the Wrestler version, the sprite comes from this player's own status
			// character and colour, not from the locally saved colour, so each networked player
			// shows its own look.
			GetComponent<SpriteRenderer> ().sprite = AvatarState.FindCharacterImageSprite( status.characterId, status.color , 1 ) ;
			settingMaxHp ();

			ReloadHPGauge ();
		}

		private bool isMasterAndMultiBattle(){

			// Returns true only in a multi battle on the master client; Damage and StartAddFource
			// use this gate so their RPCs are sent from a single client.
			if( !State.Instance.IsInMultiBattle ){
				return false;
			}

			if(!PhotonNetwork.isMasterClient){
				return false;
			}

			return true;
		}




		private void HpBarChange(){
			// Hides all four bars, then shows one by slot number (0 PlayerBar, 1 EnemyBar, 2
			// P03Bar, 3 P04Bar); a number outside 0–3 leaves all of them hidden.
			transform.FindChild ("HPBar/HP/P04Bar").gameObject.SetActive( false );
			transform.FindChild ("HPBar/HP/P03Bar").gameObject.SetActive( false );
			transform.FindChild ("HPBar/HP/EnemyBar").gameObject.SetActive( false );
			transform.FindChild ("HPBar/HP/PlayerBar").gameObject.SetActive( false );
			switch (status.number) {
			case 0:
				transform.FindChild ("HPBar/HP/PlayerBar").gameObject.SetActive( true );
				break;
			case 1:
				transform.FindChild ("HPBar/HP/EnemyBar").gameObject.SetActive( true );
				break;
			case 2:
				transform.FindChild ("HPBar/HP/P03Bar").gameObject.SetActive( true );
				break;
			case 3:
				transform.FindChild ("HPBar/HP/P04Bar").gameObject.SetActive( true );
				break;
			}
		}

		protected override void ChangeSpeedSlow(){
			// Until InitializesSpeed is set, slow speed is applied locally with no RPC; after
			// that, only the owner broadcasts it.
			if( !InitializesSpeed){
				base.ChangeSpeedSlow ();
				return ;
			}

			if( State.Instance.IsInMultiBattle && photonView.isMine ){
				photonView.RPC ("ChangeSpeedSlowRPC", PhotonTargets.All);
			}
		}

		protected override void ChangeSpeedNormal(){
			// Non-owners do nothing here, because they receive the change through the RPC; the
			// "Good" text is shown only on the owner's screen.
			if( State.Instance.IsInMultiBattle && photonView.isMine ){
				photonView.RPC ("ChangeSpeedNormalRPC", PhotonTargets.All);
				SingletonMonoBehaviour<UIObject>.Instance.gameObject.GetComponent<UIObject> ().SetTextCanvas (UIObject.TextCanvas.Good);
			}
		}

		protected override void ChangeSpeedFast(){
			if( State.Instance.IsInMultiBattle && photonView.isMine ){
				photonView.RPC ("ChangeSpeedFastRPC", PhotonTargets.All);
				SingletonMonoBehaviour<UIObject>.Instance.gameObject.GetComponent<UIObject> ().SetTextCanvas (UIObject.TextCanvas.Great);
			}
		}

		protected override void ChangeSpeedFever(){

			if( State.Instance.IsInMultiBattle && photonView.isMine ){
				photonView.RPC ("ChangeSpeedFeverRPC", PhotonTargets.All);
				// Fever also switches on the PyroTech effect under Battle, locally on the owner
				// only.
				GameObject.Find("Battle").transform.FindChild("PyroTech").gameObject.SetActive(true);
				GameObject.Find("UIObject").gameObject.GetComponent<UIObject> ().SetTextCanvas (UIObject.TextCanvas.Fever);
			}
		}

		protected override void BouncedOffRope(Collision collision) {
			// Only the owning client applies the rope rebound; every other client skips it.
			if( photonView.isMine ){
				base.BouncedOffRope (collision);
			}
		}

		protected override void NormalAttack(Wrestler wrestler){


			// Damage comes from the current speed tier; if the target is a PlayerMulti, its Damage
			// acts only on the master.
			int power = Speed.CalculateDamage (AttackPower);
			wrestler.Damage (power);

			if ( Speed.IsFever () ) {
				Animation.special ( BattleAnime.Const.SPECIAL_TAIATARI_MOTION, wrestler.gameObject, gameObject );	
			} else {
				Animation.damage ( 0, wrestler.gameObject, gameObject, wrestler.gameObject.transform.position );
			}
		}


		public void Init(int playerNumber){
			if ( State.Instance.IsInMultiBattle) {
				// InitRPC goes to every client, including this one; outside a multi battle nothing
				// happens.
				photonView.RPC ("InitRPC", PhotonTargets.All, playerNumber );
			}
		}

		public void StartAddFource (){
			if ( isMasterAndMultiBattle () ) {
				photonView.RPC ("StartAddFourceRPC", PhotonTargets.All);
			}
		}

		public override void Damage (int damage)
		{
			if ( isMasterAndMultiBattle () ) {
				// On the master, fever makes the player immune, and giant form replaces any
				// incoming amount with the fixed GiantDamage before it is broadcast.
				if( Speed.IsFever ()){
					return ;
				}

				if( transform.FindChild("PlayerActionObject").GetComponent<Game.Battle.Wrestlers.Motion.Players.Action.Giant>().IsGiant){
					damage = Config.Instance.WeightSConfig.GiantDamage;
				}

				photonView.RPC ( "DamageRPC",  PhotonTargets.All,  damage );
			}
		}

		public override void Jump ()
		{
			// The IsJumping guard stops repeat jumps; instead of jumping locally, the jump is
			// handed to MasterSync.JumpSync.
			if (!IsJumping) {
				IsJumping = true;
				soundManager.jumpSound();
				GameObject.Find ("NetworkManager/MasterSync").gameObject.GetComponent<MasterSync> ().JumpSync ();
			}
		}
	}
}
