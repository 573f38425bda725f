/*
 * Lists control processors, their compounds and their blocks by calling three native functions in
 * aimapi.dll and turning the fixed-width byte records those functions fill into model objects.
 * Each Get method is a lazy iterator: it requests up to 50 records, yields one object per returned
 * record, and calls again while the function reports more. Failures are published as ErrorMessage
 * events through EventAggregator and end that sequence early instead of throwing. GetFlatDataSet
 * feeds a given processor list into the compound query, then feeds those compounds into the block
 * query, and flattens each block with its compound and processor.
 */
namespace CydaVik.Services
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Runtime.InteropServices;
  using System.Text;
  using Events;
  using Extensions;
  using log4net;
  using Models;

  /// <remarks>
  /// docs: Weldetor AIM API v An_4.5 Programmer Reference Manual 
  /// http://web.archive.org/web/20140211205243/http://iom.invensys.com/EN/pdfLibrary/WELDETOR/B0193PN.pdf
  ///
  /// 2019-03-26
  /// http://web.archive.org/web/20190308131636/http://iom.invensys.com/EN/pdfLibrary/WELDETOR/B0193PN_B.pdf
  /// </remarks>
  public class AimApiService : IAimApiService
  {
    #region Constants

    /// <summary>
    /// Widths in bytes of one record slot in the native buffers; record i starts at i times the
    /// width, so the name of block record 3 occupies bytes 39 to 51.
    /// </summary>
    private const int BlockNameLength = 13;
    private const int BlockTypeNameLength = 7;
    private const int CompoundNameLength = 13;
    private const int ControlProcessorNameLength = 7;
    private const int HostNameLength = 7;
    /// <summary>
    /// Records requested per native call; every buffer is sized from it, for example 13 * 50 = 650
    /// bytes for block names.
    /// </summary>
    private const int MaxRecordsPerRequest = 50;
    private const int StationNameLength = 7;

    #endregion

    #region Fields

    private static readonly ILog Log = LogManager.GetLogger(typeof(AimApiService));

    #endregion

    #region Methods

    /// <summary>
    /// As used below, each call fills caller-allocated arrays with fixed-width records, returns
    /// nonzero on failure with the error number in reterr, sets actnum to the record count and sets
    /// more to 1 when further records remain.
    /// </summary>
    [DllImport("aimapi.dll", EntryPoint = "an_all_blk", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    private static extern int GetBlockNames(
      StringBuilder cmp, // input
      int maxnum,        // input
      out int more,      // output
      out int actnum,    // output
      byte[] blknam_array,
      byte[] blktyp_array,
      out int reterr     // output
      );

    [DllImport("aimapi.dll", EntryPoint = "an_all_cmp", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    private static extern int GetCompoundNames(
      StringBuilder cp, // input
      int maxnum,       // input
      out int more,     // output
      out int actnum,   // output
      byte[] cmp_array,
      out int reterr    // output
      );

    [DllImport("aimapi.dll", EntryPoint = "an_all_sta", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    private static extern int GetStationNames(
      int maxnum,      // input
      out int more,    // output
      out int actnum,  // output
      byte[] sta_array,
      byte[] host_array,
      int[] sta_type_array,
      out int reterr   // output
      );

    #endregion

    #region IAimApiService Implementation

    public IEnumerable<Block> GetBlocks(Compound compound)
    {
      // The capacity argument is only an initial size; the compound name goes to the native call
      // as an ANSI input string.
      var cmpdName = new StringBuilder(compound.Name, CompoundNameLength);
      // Allocated once and overwritten by every call in the loop, so each page is yielded before
      // the next call replaces it.
      var blkNames = new Byte[BlockNameLength * MaxRecordsPerRequest];
      var blkTypes = new Byte[BlockTypeNameLength * MaxRecordsPerRequest];

      Log.DebugFormat("GetBlocks() for Compound {0}", compound.Name);

      var isMore = 0;
      var actual = 0;

      // Nothing in the method runs until the caller starts enumerating, and the same call repeats
      // while more is 1.
      do
      {
        try
        {
          // Invoke AimAPI.dll Method
          var retVal = GetBlockNames(cmpdName, MaxRecordsPerRequest, out isMore, out actual, blkNames, blkTypes, out var reterror);

          // Check for Failure
          if (retVal != 0)
          {
            // add error, but ignore empty results for a compound
            if (reterror != 1018)
            {
              // Error 1018 ends the sequence without an event; any other nonzero return publishes
              // one. Either way, records from earlier pages have already been yielded.
              EventAggregator.Instance.Publish(
                new ErrorMessage(String.Format("GetBlocks() API call failed with error number {0} for Compound {1} and CP {2}.", reterror, compound.Name, compound.ControlProcessor.Name)));
            }
            yield break;
          }

          if (Log.IsDebugEnabled)
          {
            // Decodes the whole buffer, including zero padding and bytes left from earlier pages,
            // so the logged text is raw.
            Log.DebugFormat("Block Names: {0}", Encoding.UTF8.GetString(blkNames));
            Log.DebugFormat("Block Types: {0}", Encoding.UTF8.GetString(blkTypes));
          }
        }
        catch (Exception ex)
        {
          // Exceptions from the native call, such as DllNotFoundException, are wrapped in the
          // published message, and the iterator ends rather than rethrowing.
          EventAggregator.Instance.Publish(
            new ErrorMessage(String.Format("GetBlocks() API call failed for Compound {0} and CP {1}.", compound.Name, compound.ControlProcessor.Name), ex));
          yield break;
        }

        // Only the first actual records are read, because slots past that count may still hold
        // data from a previous page.
        for (var i = 0; i < actual; i++)
        {
          // Each block keeps a reference to its parent compound, which GetFlatDataSet follows to
          // reach the processor.
          yield return new Block
          {
            Name = blkNames.GetNullTerminatedString(i * BlockNameLength, BlockNameLength),
            BlockTypeName = blkTypes.GetNullTerminatedString(i * BlockTypeNameLength, BlockTypeNameLength),
            Compound = compound
          };
        }

      } while (isMore == 1);
    }

    public IEnumerable<Compound> GetCompounds(ControlProcessor controlProcessor)
    {
      // http://www.pinvoke.net/default.aspx/aimapi.an_all_cmp

      var cpName = new StringBuilder(controlProcessor.Name, ControlProcessorNameLength);
      // Same paging scheme as GetBlocks, with one 13-byte compound name per record and the
      // processor name as input.
      var cmpNames = new Byte[CompoundNameLength * MaxRecordsPerRequest];

      Log.DebugFormat("GetCompounds() for CP {0}", controlProcessor.Name);

      var isMore = 0;
      var actual = 0;

      do
      {
        try
        {
          // Invoke AimAPI.dll Method
          var retVal = GetCompoundNames(cpName, MaxRecordsPerRequest, out isMore, out actual, cmpNames, out var reterror);

          // Check for Failure
          if (retVal != 0)
          {
            // add error, but ignore empty results for a compound
            if (reterror != 1018)
            {
              EventAggregator.Instance.Publish(
                new ErrorMessage(String.Format("GetCompounds() API call failed with error number {0} for CP {1}.", reterror, controlProcessor.Name)));
            }
            yield break;
          }

          if (Log.IsDebugEnabled)
          {
            Log.DebugFormat("Compound Names: {0}", Encoding.UTF8.GetString(cmpNames));
          }
        }
        catch (Exception ex)
        {
          EventAggregator.Instance.Publish(
            new ErrorMessage(String.Format("GetComopounds() API call failed for CP {0}.", controlProcessor.Name), ex));
          yield break;
        }

        for (var i = 0; i < actual; i++)
        {
          yield return new Compound
          {
            Name = cmpNames.GetNullTerminatedString(i * CompoundNameLength, CompoundNameLength),
            ControlProcessor = controlProcessor
          };
        }

      } while (isMore == 1);
    }

    public IEnumerable<ControlProcessor> GetControlProcessors()
    {
      // http://www.pinvoke.net/search.aspx?search=an_all_sta&namespace=[All]

      var staNames = new Byte[StationNameLength * MaxRecordsPerRequest];
      var hostNames = new Byte[HostNameLength * MaxRecordsPerRequest];
      // Station types come back as one int per record and are indexed directly by i.
      var staTypes = new Int32[MaxRecordsPerRequest];

      Log.DebugFormat("GetControlProcessors()");

      var isMore = 0;
      var actual = 0;

      do
      {
        try
        {
          // Invoke AimAPI.dll Method
          var retVal = GetStationNames(MaxRecordsPerRequest, out isMore, out actual, staNames, hostNames, staTypes, out var reterror);

          // Check for Failure
          if (retVal != 0)
          {
            // Unlike the compound and block queries, this method publishes every nonzero return,
            // with no error number excluded.
            EventAggregator.Instance.Publish(new ErrorMessage(String.Format("GetControlProcessors() API call failed with error number {0}.", reterror)));
            yield break;
          }

          if (Log.IsDebugEnabled)
          {
            Log.DebugFormat("Station Names: {0}", Encoding.UTF8.GetString(staNames));
            Log.DebugFormat("Host Names: {0}", Encoding.UTF8.GetString(hostNames));
          }
        }
        catch (Exception ex)
        {
          EventAggregator.Instance.Publish(new ErrorMessage("GetControlProcessors() API call failed.", ex));
          yield break;
        }

        for (var i = 0; i < actual; i++)
        {
          // StationType is stored as the raw integer from the native array.
          yield return new ControlProcessor
          {
            Name = staNames.GetNullTerminatedString(i * StationNameLength, StationNameLength),
            HostName = hostNames.GetNullTerminatedString(i * HostNameLength, HostNameLength),
            StationType = staTypes[i],
          };
        }

      } while (isMore == 1);
    }

    public IEnumerable<FlatDataSet> GetFlatDataSet(IEnumerable<ControlProcessor> controlProcessors)
    {
      // Each ToList forces the previous stage to finish, so all compound calls complete before any
      // block call starts, and the whole result is built in memory. Failed calls only publish
      // events, so their processors or compounds simply contribute no rows.
      return controlProcessors.ToList()
        .SelectMany(cp => GetCompounds(cp)).ToList()
        .SelectMany(cmp => GetBlocks(cmp)).ToList()
        .Select(blk =>
          new FlatDataSet
          {
            BlockName = blk.Name,
            BlockTypeName = blk.BlockTypeName,
            CompoundName = blk.Compound.Name,
            ControlProcessorHostName = blk.Compound.ControlProcessor.HostName,
            ControlProcessorName = blk.Compound.ControlProcessor.Name,
            ControlProcessorStationType = blk.Compound.ControlProcessor.StationType
          }
      ).ToList();
    }

    #endregion
  }
}
