/*
 * TienLen context that adds nothing to the base Context.
 */
using UnityEngine;

namespace TienLen{
	public class TLContext : Context
	{
	    public TLContext()
	        : base()
	    {
	
	    }
	}
}
