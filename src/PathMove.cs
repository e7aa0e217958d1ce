/*
 * Moves an object through a list of waypoints in FixedUpdate, at a constant speed. Awake shifts
 * the waypoints by the starting local position, so they act as offsets. curList is the queue still
 * to visit: StartMove pops its head and teleports there, and each fixed step walks toward the new
 * head. When the queue empties, the move type picks whether to refill it (Loop), reverse it
 * (Pingpong) or stop.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

public class PathMove : GameElement {
	
	
	[Header("移动方式")]
	public MoveType moveType = MoveType.Onece;
	List<Vector3> curList = new List<Vector3>();
	[Header("速度")]
	public float speed = 1;
	[Header("是否开始就播放")]
	public bool isPlayAwake = false;
	[Header("是否冻结旋转")]
	public bool isFreezeRotation = true;
	bool isStop = true;
	
	bool isLocal = true;
	
	
	bool isEasyMode = true;

	public System.Action OnMoveEnd;
	
	public List<Vector3> paths;
	
	
	/// <summary>
	/// Jumps to the first queued point instead of moving to it, then unpauses. An empty queue
	/// leaves the object paused.
	/// </summary>
	public void StartMove(){
		if(curList == null || curList.Count==0){
			return;
		}
		var pos = curList[0];
		curList.RemoveAt(0);
		if(isLocal){
			transform.localPosition = pos;
		}
		isStop = false;
		
	}
	
	public void Stop(){
		isStop = true;
		
	}
	
	public void Continue(){
		isStop = false;
	}
	
	
	/// <summary>
	/// Refills the queue without changing the paused state or the position.
	/// </summary>
	public void Reset(){
		curList.Clear();
		curList.AddRange(paths);
	}
	
	void Awake(){
		paths = paths!=null?paths:new List<Vector3>();
		if(isLocal){
			// Turns each waypoint from an offset into a local position, for example (1,0,0) +
			// start (0,2,0) = (1,2,0).
			paths.ListDoSomething((p , ind)=>{
				paths[ind] = p + transform.localPosition;
			});
			
		}
		curList.AddRange(paths);
		
		
		
		if(isPlayAwake){
			StartMove();
		}
	}
	
	protected override void  DoFixedUpdate ()
	{
		if(isStop) {return;}
		
		if(curList.Count==0)
		{
			// Loop and Pingpong fire OnMoveEnd once per lap and keep moving. Onece fires it once
			// and stops.
			if(moveType == MoveType.Loop){
				curList.AddRange(paths);
				StartMove();
			}else if(moveType == MoveType.Pingpong){
				ReversePos();
				StartMove();
			}else{
				isStop = true;
				OnMoveEnd.Excute();
				return;
			}
			OnMoveEnd.Excute();
			if(curList.Count==0){return;}
			
		}
		
		if(isEasyMode){
			MoveEasyLogic();
		}else{
			MoveProLogic();
		}
		
	}
	
	void MoveProLogic(){
	}
	
	void MoveEasyLogic(){
		var targetPos = GetNextPos();
		if(!isFreezeRotation){
			
			transform.LookAt(targetPos);
		}
		if(isLocal){
			
			
			var offV = targetPos - transform.localPosition;
			// Each step covers speed × fixedDeltaTime. With speed 2 and a step of 0.02 that is
			// 0.04 units. When the target is within one step, the object snaps to it and dequeues
			// it, so it never overshoots.
			if(offV.magnitude <= speed * Time.fixedDeltaTime){
				transform.localPosition = targetPos;
				curList.RemoveAt(0);
				return;
			}
			
			transform.localPosition += offV.normalized * speed * Time.fixedDeltaTime;
			
			
		}
		
	}
	
	
	
	Vector3 GetNextPos(){
		return curList[0];
	}
	
	/// <summary>
	/// Reverses paths in place, so each lap alternates direction. The first point after the
	/// reversal is the point just reached.
	/// </summary>
	void ReversePos(){
		paths.Reverse();
		curList.AddRange(paths);
	}
	
	public enum MoveType{
		Onece,
		Loop,
		Pingpong
	}
	
	
	
}
