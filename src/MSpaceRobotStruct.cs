/*
 * Robot record: a position as three integers, the time and speed to the next point, and fight and
 * stay positions as vectors.
 */
using System;
/////////////////////////////////// ⌒ ///////////////////////////////////
public class MSpaceRobotStruct : ViSealedData
{
    public Int32 RobotPostionX;
    public Int32 RobotPostionY;
    public Int32 RobotPostionZ;
    public Int32 NextPointTime;
    public Int32 NextPointSpeed;

    public ViVector3Struct FightPostion;
    public ViVector3Struct StayPostion;
};
