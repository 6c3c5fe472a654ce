/*
 * Drives the camera during a match. Awake publishes the instance through the static obj.
 * Camfollowstart must run once Leveltarget.Obj exists, because it copies the player, AI and
 * look-target references from it. Until then, LateUpdate does nothing, since _Playermovement is
 * still null. Each frame, LateUpdate picks one behaviour by priority: snap to look at a hand
 * during intros, special moves and match endings, or else trail the player smoothly. Shakecam adds
 * a short iTween rotation shake on top.
 */
using UnityEngine;

public class Camfollow : MonoBehaviour {

	public GameObject Player;
	public GameObject AIplayer;
	public Playermovement _Playermovement;
	public AIplayercontroller _AIplayercontroller;
	public GameObject playerhand;
	public GameObject AIplayerhand;
	public GameObject _playerlookobj;

	Transform playeranimtransform;

	public float Offsetx;
	public float Offsetz;

	public Leveltarget _leveltarget;

	Vector3 rot;
	Vector3 Newdir;

	public static Camfollow obj;

	Vector3 pos;

	void Awake () {
	    // A static reference; if several instances wake, the last one to run Awake is the one
	    // kept.
	    obj = this;
	}
	// Use this for initialization
	void Start () {
		if (Selectlevel.Themenumber == 7) {
			gameObject.GetComponent<Camera>().farClipPlane = 300;
		}
	}

	public void Camfollowstart()
	{
		if (Leveltarget.Obj ) 
		{
			_leveltarget = Leveltarget.Obj;
			_Playermovement = _leveltarget._playermovement;
			_AIplayercontroller = _leveltarget._AIplayercontroller;
			Player = _leveltarget._playermovement.gameObject;
			AIplayer = _leveltarget._AIplayercontroller.gameObject;
			playerhand = _leveltarget._playermovement._playerlookobj;
			AIplayerhand = _leveltarget._AIplayercontroller._AIhand;
			_playerlookobj = _leveltarget._playermovement._playerlookobj;
			playeranimtransform = _leveltarget._playermovement.transform;
		}
	}
	
	// Update is called once per frame
	void LateUpdate () 
	{
		// Guards against LateUpdate running before Camfollowstart has filled the references.
		if(_Playermovement == null)
			return;

		// While the level target reports a stable camera, position and rotation are left exactly
		// as they are.
		if (_leveltarget.Iscamstable) {
			return;
		}
	
		
		// Branch order sets priority: the first true condition wins. Player intro beats AI intro,
		// which beats special moves, then AI finish, then player finish.
		if (_Playermovement.Isintro) 
		{
			rot = playerhand.transform.position -transform.position;
			// The rotation is rebuilt from Euler angles and set directly, so the camera snaps to
			// face the target each frame with no smoothing.
			Newdir = Quaternion.LookRotation(rot).eulerAngles;
			transform.rotation =Quaternion.Euler(Newdir);
		} 
			
		else if (_AIplayercontroller.Isintro) 
		{
			
			rot = AIplayerhand.transform.position -transform.position;
			Newdir = Quaternion.LookRotation(rot).eulerAngles;
			transform.rotation =Quaternion.Euler(Newdir);
			
		}
		else if (_Playermovement.Isspecialmove && _Playermovement.Isplayerspecialmove) 
		{
			
			
			rot = playerhand.transform.position -transform.position;
			Newdir = Quaternion.LookRotation(rot).eulerAngles;
			transform.rotation =Quaternion.Euler(Newdir);
			
		}
			
		else if (_AIplayercontroller.Isspecialmove) 
		{
			rot = AIplayerhand.transform.position -transform.position;
			Newdir = Quaternion.LookRotation(rot).eulerAngles;
			transform.rotation =Quaternion.Euler(Newdir);
			
		}
		else if (_AIplayercontroller.IsfinishmatchAI) {
			rot = AIplayerhand.transform.position -transform.position;
			Newdir = Quaternion.LookRotation(rot).eulerAngles;
			transform.rotation =Quaternion.Euler(Newdir);
		}
			
		else if (_Playermovement.Isfinishmatch) 
		{
			// _playerlookobj is filled from the same field as playerhand in Camfollowstart, so
			// this aims at the same object.
			rot = _playerlookobj.transform.position -transform.position;
			Newdir = Quaternion.LookRotation(rot).eulerAngles;
			transform.rotation =Quaternion.Euler(Newdir);
			
		}
			
		else if (!_Playermovement.Isspecialmove) {
	
			// Follow mode: x is fixed at Offsetx, height at 0.75, and z trails the player by
			// Offsetz. A lerp factor of 5*deltaTime closes about 8% of the gap per frame at 60
			// fps.
			pos = playeranimtransform.position;
			transform.position = Vector3.Lerp(transform.position,new Vector3(Offsetx,0.75f,pos.z-Offsetz),5* Time.deltaTime);	
			// Pitch eases toward a fixed 10-degree downward tilt with the same rate as the
			// position.
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(10,0,0),5* Time.deltaTime);
		}
		else if(!_Playermovement.Isfinishmatch)
		{
			
				
			// Reached when a player special move is active but Isplayerspecialmove is false.
			rot = playerhand.transform.position -transform.position;
			Newdir = Quaternion.LookRotation(rot).eulerAngles;
			transform.rotation =Quaternion.Euler(Newdir);
			
		}
		else
		{
			rot = playerhand.transform.position -transform.position;
			Newdir = Quaternion.LookRotation(rot).eulerAngles;
			transform.rotation =Quaternion.Euler(Newdir);
		}

		if(Input.GetKeyDown(KeyCode.Q))
			{
			}
	}

	void Movecamfwd()
	{
		// Lerps toward a point offset by 444 on x and y and -444 on z from the player, closing
		// 8*deltaTime of the gap per call.
		Vector3 pos = Player.transform.position;
		transform.position = Vector3.Lerp(transform.position,new Vector3(pos.x+444,pos.y+444,pos.z-444),8*Time.deltaTime);	
		
	}

	public void Shakecam()
	{
		// Shakes rotation by up to 2 degrees on x and y for a quarter second.
		iTween.ShakeRotation(gameObject,iTween.Hash("x",2,"y",2,"time",0.25,"easetype","Linear"));
		
		
	}
}
