/*
 * Unity property attribute that stores a single float lower bound, min.
 */
using UnityEngine;

namespace RenraZo
{  
    public sealed class MinAttribute : PropertyAttribute { 
		public readonly float min;
		public MinAttribute(float min) { this.min = min; } 
	}
}
