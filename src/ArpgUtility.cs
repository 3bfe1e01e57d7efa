/*
 * Converts between a yaw in radians and a degree angle, and builds points around a centre. It can
 * give evenly spaced points on a circle in the XY plane, or single points in the XZ plane at a
 * given angle or at a random angle and radius. GetUnBlockPositionOnannular retries
 * GetPositionOnannular until NavigationCommon reports a spot that is not blocked, and falls back
 * to the centre if none is found.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ArpgUtility
{
    public static double Yaw2Angle(double yaw)
    {
        // Worked values: yaw 0 gives 180, yaw -π gives 360, and yaw π gives 0.
        return 360 - 180 * (yaw + Math.PI) / Math.PI;
    }

    public static double Angle2Yaw(double angle)
    {
        // Inverse of Yaw2Angle: angle 180 gives 0, and angle 360 gives -π.
        return Math.PI * (360 - angle) / 180 - Math.PI;
    }

    public static List<Vector3> GetPostionOnCicle(Vector3 pos, float r, int icount)
    {
        List<Vector3> v3list = new List<Vector3>();
        for (int i = 0; i < icount; i++)
        {
            Vector3 point = pos;
            // With icount 4 and r 2 around the origin, the points are (2,0), (0,2), (-2,0) and
            // (0,-2), up to float rounding; icount 0 or less returns an empty list.
            double angle = i * 2 * Math.PI * 1 / icount;
            point.x = point.x + (float)(Math.Cos(angle)) * r;
            point.y = point.y + (float)(Math.Sin(angle)) * r;
            v3list.Add(point);
        }
        return v3list;
    }

    public static Vector3 GetPostionOnCicle(Vector3 pos, float r, float angle)
    {
        GetRadomPostionInCicle(pos, r, angle);
        double dcircleangle = angle * Math.PI / 180;
        Vector3 newpos = pos;
        newpos.x = newpos.x + (float)Math.Cos(dcircleangle) * r;
        newpos.z = newpos.z + (float)Math.Sin(dcircleangle) * r;
        return newpos;
    }

    public static Vector3 GetRadomPostionInCicle(Vector3 pos, float r, float angle)
    {
        double dcircleangle = angle * Math.PI / 180;
        // The radius is truncated to int before drawing, so r 2.9 draws from ViRandom.Value(0, 2).
        r = 1.0f * ViRandom.Value(0, (int)r);
        Vector3 newpos = pos;
        newpos.x = newpos.x + (float)Math.Cos(dcircleangle) * r;
        newpos.z = newpos.z + (float)Math.Sin(dcircleangle) * r;
        return newpos;
    }
    /// <summary>
    /// 获取环上的一个不阻挡的顶点
    /// </summary>
    public static Vector3 GetUnBlockPositionOnannular(Vector3 pos, float MinR, float MaxR)
    {
        int iListLength = 20;
        // At most 20 tries; if every candidate is blocked, the centre itself is returned.
        for (int i = 0; i < iListLength; ++i)
        {
            Vector3 candidate = GetPositionOnannular(pos, MinR, MaxR);
            if (!NavigationCommon.IsBlockNavLayerGround(candidate.x, candidate.z))
            {
                return candidate;
            }
        }
        return pos;
    }

    /// <summary>
    /// 获取环上的顶点
    /// </summary>
    /// <param name="pos">中心点</param>
    /// <param name="MinR">最小半径</param>
    /// <param name="MaxR">最大半径</param>
    public static Vector3 GetPositionOnannular(Vector3 pos, float MinR, float MaxR)
    {
        int anglek = ViRandom.Value(1, 360);
        // The radius is drawn in hundredths: MinR 1.5 and MaxR 3 draw from Value(150, 300), then
        // scale by 0.01. The result's y is 0, because newpos is a fresh Vector3.
        float r = ViRandom.Value((int)(MinR * 100), (int)(MaxR * 100)) * 0.01f;
        double dcircleangle = anglek * Math.PI / 180;
        Vector3 newpos = new Vector3();
        newpos.x = pos.x + (float)Math.Cos(dcircleangle) * r;
        newpos.z = pos.z + (float)Math.Sin(dcircleangle) * r;
        return newpos;
    }

}
