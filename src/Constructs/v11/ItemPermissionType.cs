/*
 * Item-level actions a permission can cover, numbered 0 through 17 in declaration order.
 */
namespace AutoMate.Constructs.v11
{
	public enum ItemPermissionType
	{
		CreateObjects = 0,
		Read = 1,
		Edit = 2,
		Delete = 3,
		Move = 4,
		Enable = 5,
		Run = 6,
		Stop = 7,
		Import = 8,
		Export = 9,
		Staging = 10,
		Assign = 11,
		Lock = 12,
		Resume = 13,
		Resurrect = 14,
		RunFromHere = 15,
		Security = 16,
		Upgrade = 17
	}
}
