/*
 * Callback contract whose single method, incentivizeUsers, rewards users.
 */
using UnityEngine;

namespace SelteMex {
	internal interface IuserInIcentivizedCallback {
		
		void incentivizeUsers();
	}

}
