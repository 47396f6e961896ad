/*
 * Fires inspector events when a collision or trigger involves an object whose name matches a
 * target. It tracks one object at a time through object_name, which Enter sets and Exit clears.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;

/// <summary>
/// 自身のオブジェクトに当たり判定のイベントを入れると、ユーザー定義のイベントを発行する.
/// </summary>
public class UnityPhysicsTrigger:MonoBehaviour
{

	/// <summary>OnTrigger判定</summary>
	[SerializeField]
	List<GameObject> target;


	/// <summary>Enter</summary>
	[SerializeField]
	UnityEvent Enter_Event;

	/// <summary>Stay</summary>
	[SerializeField]
	UnityEvent Stay_Event;
	
	/// <summary>Exit</summary>
	[SerializeField]
	UnityEvent Exit_Event;

	//対象となるHitオブジェクト保管用
	/// <summary>object_name</summary>
	public string object_name {get;set;}
	
	//処理開始
	private void Awake(){
		// An empty string means no object is being tracked.
		object_name=string.Empty;
	}

	//RigitBody系
	private void OnCollisionEnter(Collision obj)
	{
		for(int i=0;i<target.Count;i++){
			// Enter fires only when nothing is tracked, so a second matching object arriving
			// meanwhile is ignored. Any object with a target's name counts, and a name listed
			// twice still fires once because object_name is already set.
			if(obj.transform.name==target[i].transform.name && object_name==string.Empty){
				object_name = obj.transform.name;
				Enter_Event.Invoke ();
			}
		}
	}
	private void OnCollisionStay(Collision obj)
	{
		for(int i=0;i<target.Count;i++){
			// Stay fires for any matching name while something is tracked, once for each target
			// entry with that name.
			if(obj.transform.name==target[i].transform.name && object_name!=string.Empty){
				Stay_Event.Invoke ();
			}
		}
	}
	private void OnCollisionExit(Collision obj)
	{
		for(int i=0;i<target.Count;i++){
			// Only the tracked object can fire Exit, and clearing it lets the next Enter fire.
			if(obj.transform.name==target[i].transform.name && object_name==obj.transform.name){
				object_name = string.Empty;
				Exit_Event.Invoke ();
			}
		}
	}

	//RigitBody付いてない場合
	private void OnTriggerEnter(Collider obj)
	{
		// Same rules as the collision handlers, for colliders set as triggers.
		for(int i=0;i<target.Count;i++){
			if(obj.transform.name==target[i].transform.name && object_name==string.Empty){
				object_name = obj.transform.name;
				Enter_Event.Invoke ();
			}
		}
	}
	private void OnTriggerStay(Collider obj)
	{
		for(int i=0;i<target.Count;i++){
			if(obj.transform.name==target[i].transform.name && object_name!=string.Empty){
				Stay_Event.Invoke ();
			}
		}
	}
	private void OnTriggerExit(Collider obj)
	{
		for(int i=0;i<target.Count;i++){
			if(obj.transform.name==target[i].transform.name && object_name==obj.transform.name){
				object_name = string.Empty;
				Exit_Event.Invoke ();
			}
		}
	}
}
