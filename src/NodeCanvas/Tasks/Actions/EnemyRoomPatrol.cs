/*
 * NodeCanvas action that sends the agent's Enemy on a patrol through every room. OnInit copies the
 * room list from RoomController and finds the Enemy among the agent's children. OnExecute depends
 * on both of those. It then asks the enemy's Seeker for a multi-target path that starts at the
 * enemy and ends at one random position in each room.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using Pathfinding;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace NodeCanvas.Tasks.Actions
{
    [Category("Prototype")]
    public class EnemyRoomPatrol : ActionTask
    {
        Enemy enemy;
        private List<RoomInfo> availableRooms;

        protected override void OnExecute()
        {
            Seeker seeker = enemy.GetComponent<Seeker>();
            seeker.StartMultiTargetPath(enemy.transform.position, availableRooms.Select(x => x.GetRandomPosition()).ToArray(), true);
        }

        protected override void OnStop()
        {

        }

        protected override string OnInit()
        {
            availableRooms = new List<RoomInfo>(Singleton<RoomController>.instance.GetRooms());
            enemy = agent.GetComponentInChildren<Enemy>();
            return base.OnInit();
        }
    }
}
