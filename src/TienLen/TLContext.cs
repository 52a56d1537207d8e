using UnityEngine;
using SFS2X.Entities.Data;

namespace TienLen{
	/// <summary>
	/// Gives the game its own Context type.
	/// </summary>
	public class TLContext : Context
	{
	    public TLContext()
	        : base()
	    {
	
	    }
	}
}
