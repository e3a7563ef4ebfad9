/*
 * Tests the generated COM interop types against the EmmaEventSource connection point. Each event
 * provider is built the way the runtime builds one, from the ComEventInterface attribute. The
 * tests check that every added handler advises its own sink and gets its own cookie. Removing a
 * handler unadvises one matching sink, and Dispose unadvises the rest. The remaining tests check
 * interface GUIDs and the CoClass attributes across the interop assembly.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DIAMOFILEINFOLib;
using EMMACOMLib;
using EmmaStandIn;
using Xunit;

public class InteropTests
{
    /// <summary>Creates the event provider as the runtime does, through ComEventInterface.</summary>
    static object Provider(Type eventInterface, object container)
    {
        // Taking the provider type from the attribute tests the exact type the runtime would
        // create. Indexing [0] throws if the interface lacks the attribute.
        ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute)eventInterface.GetCustomAttributes(typeof(ComEventInterfaceAttribute), false)[0];
        return Activator.CreateInstance(attribute.EventProvider, container);
    }

    [Fact]
    public void ProgressReachesSubscribedHandlers()
    {
        EmmaEventSource source = new EmmaEventSource();
        _IEmmaReaderEvents_Event reader = (_IEmmaReaderEvents_Event)Provider(typeof(_IEmmaReaderEvents_Event), source);
        List<string> calls = new List<string>();
        reader.Progress += (task, percent) => calls.Add(task + ":" + percent);
        source.RaiseProgress(2, 50);
        Assert.Equal(new[] { "2:50" }, calls);
    }

    [Fact]
    public void EachHandlerHasItsOwnSinkAndDisposeUnadvisesAll()
    {
        EmmaEventSource source = new EmmaEventSource();
        _IEmmaReaderEvents_Event reader = (_IEmmaReaderEvents_Event)Provider(typeof(_IEmmaReaderEvents_Event), source);
        int first = 0, second = 0;
        _IEmmaReaderEvents_ProgressEventHandler one = (t, p) => first++;
        _IEmmaReaderEvents_ProgressEventHandler two = (t, p) => second++;
        reader.Progress += one;
        reader.Progress += two;
        reader.Progress += two;
        // Adding the same delegate twice advises twice, so cookies 1, 2 and 3 are handed out in
        // order.
        Assert.Equal(new[] { 1, 2, 3 }, source.Cookies);
        // Removing a delegate that was never added leaves every sink in place.
        reader.Progress -= (t, p) => { };
        // Only one of the two sinks for "two" is removed, cookie 2, so one call still reaches that
        // handler and second counts 1.
        reader.Progress -= two;
        Assert.Equal(new[] { 1, 3 }, source.Cookies);
        source.RaiseProgress(1, 10);
        Assert.Equal(new[] { 1, 1 }, new[] { first, second });
        ((IDisposable)reader).Dispose();
        Assert.Empty(source.Cookies);
    }

    [Fact]
    public void FilterEventProviderDisposesWithoutConnection()
    {
        ((IDisposable)Provider(typeof(_IFilterEvents_Event), new EmmaEventSource())).Dispose();
        Assert.Equal(new Guid("B07128F6-2E5E-4B28-B27D-77AC77BB35A6"), typeof(_IFilterEvents).GUID);
    }

    [Fact]
    public void CoclassInterfacesNameTheirClassUnderTheInterfaceGuid()
    {
        int count = 0;
        foreach (Type type in typeof(EmmaReader).Assembly.GetTypes())
        {
            CoClassAttribute coClass = (CoClassAttribute)Attribute.GetCustomAttribute(type, typeof(CoClassAttribute));
            if (coClass == null)
                continue;
            count++;
            Assert.True(type.IsAssignableFrom(coClass.CoClass), type.Name);
            // GetType returns null if no "I"-prefixed interface exists, which would make .GUID
            // throw. Otherwise the coclass interface must share that interface's GUID.
            Assert.Equal(type.Assembly.GetType("EMMACOMLib.I" + type.Name).GUID, type.GUID);
        }
        // The assembly holds exactly ten interfaces that carry CoClass.
        Assert.Equal(10, count);
        Assert.True(typeof(_IEmmaReaderEvents_Event).IsAssignableFrom(typeof(EmmaReader)));
    }
}
