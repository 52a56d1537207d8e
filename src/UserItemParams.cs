/*
 * Groups fifteen constant string keys for item fields such as name, price, sender and recipient.
 * Twelve carry an "i-" prefix, while CATEGORY and the two sub-category keys do not.
 */
using UnityEngine;
using System;

public class UserItemParams
{
	public const String NAME = "i-name";
	public const String DESCRIPTION = "i-des";
	public const String CATEGORY = "category";
	public const String ID = "i-id";
	public const String PRICE = "i-price";
	public const String PRICE_TYPE = "i-priceType";
	public const String EXPRICE = "i-exprice";
	public const String EXPERIENCE = "i-experience";
	public const String PATH = "i-path";
	public const String DATA = "i-data";
	public const String CREATED = "i-created";
	public const String SENDER_ID = "i-sender";
	public const String RECIPIENT_ID = "i-recipient";
	/// <summary>
	/// Being const, these values are copied into each caller at compile time, so a change needs
	/// dependent code rebuilt.
	/// </summary>
	public const String SUB_CATEGORY_ID = "subcatId";
	public const String SUB_CATEGORY_NAME = "subcatName";

}
