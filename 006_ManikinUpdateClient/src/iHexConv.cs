using System;
using System.IO;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace ManikinUpdateClient
  {
    public class iHexConv
      {
        const uint PageHexLines = 128;
         const uint RowHexLines = 16;
         const uint noDataHexline = 16;
         const uint PageSize = PageHexLines * RowHexLines + 4;
         const uint RowSize = RowHexLines * noDataHexline + 4;
         const uint UserProgStartAddr = 0x4000;   // fast med 16kB reserverat doshar.
         const uint BootProgStartAddr = 0x800;
         const uint UserProgEndAddrRow = 0x2AEFA;
         const uint UserProgEndAddrPage = 0x2A7FA;
     
        const uint RECTYPE_DATA=0;
        const uint RECTYPE_EOF=1;
        const uint RECTYPE_EXTSEGMADDR=2;
        const uint RECTYPE_STARTSEGMADDR=3;
        const uint RECTYPE_EXTLINADDR=4;
        const uint RECTYPE_EXTSTARTLINADDR=5;
        //Variables
        uint currLineNo;
        uint totLines;
        uint addH;
        bool err;
        string[] fileData;
        ushort Crc;

        //Method: constructor
        //Param:  full path to Hex file
        public iHexConv(string fullPath)
        {
            initVars();
            if (!hexFile(fullPath))
            {
                err = true;
            }
        }
        //Method: initalize variables
        //Param:  void
        private void initVars()
        {
            currLineNo = 0;
            totLines = 0;
            fileData = new string[20000];
            err = false;
            Crc = 0;
        }
        //Method: checks if entire line has correct hex values
        //Param:  Line as string containing hex values
        //Return: Boolean - when true, line contain hexvalues
        bool IsHexLine(string hexLine)
        {
            if(hexLine.Substring (0,1) != ":")
                    return false;
            if(!checkChkSum(hexLine))
                    return false;
            return true;
        }
        //Method: Checks if checksum is correct
        //Param:  Hex line, as string
        //Return: Boolean - when true, chechsum was correct         
        bool checkChkSum(string hexLine)
        {
              int x=0,k, len;
              len =getLenFromHexLine(hexLine);
              len+=4;//Add RecLen, Address, RecType
              k=1; //Start after ':' in line
              for (int i=0;i<len;i++)
              {
                x+=Convert.ToByte(hexLine.Substring(k,2),16);
                k+=2;
              }
              x=(~x+1)&0xFF;
              x-=Convert.ToByte(hexLine.Substring(k,2),16);//Subtract chechsum-byte.
              if(x!=0)
                return false;
              return true;
        }
        //Method: Make a PIC24H row, starting from current position in hexFile
        //Param:  Void
        //Return: byte[] containing a row with data from hexFile  
        byte[] makePIC24Hrow()
        {
          byte[] pArray = new byte[RowSize];
          UInt32 Addr=0;
          uint index = currLineNo;
          byte[] tempData = new byte[16];
          
          //Fetch Actual address from the (Base and offset)
          do
          {
            if (RECTYPE_EXTLINADDR == getRecTypeFromHexLine(fileData[index]))
            {
              Addr = Convert.ToUInt32(getAddrHFromHexLine(fileData[index]) << 16);
              addH = Addr;
              index++;  //Jump to next address containing offset value
              Addr += getAddrFromHexLine(fileData[index]);
            }
            else
            {
              Addr = getAddrFromHexLine(fileData[index]) + addH;
            }
            
            //Skip BOOT_PROGRAM, and select first address from USER_PROGRAM
            if ((Addr >= BootProgStartAddr) && (Addr < UserProgStartAddr))
              index++;
          } while ((Addr >= BootProgStartAddr) && (Addr < UserProgStartAddr));

          //46cb Addr is byte accessed, but PIC24H is words accessed (2 bytes per count)
          Addr = Addr / 2;
          
          pArray[0] = 0;
          pArray[1] = Convert.ToByte((Addr & 0x00FF0000) >> 16);
          pArray[2] = Convert.ToByte((Addr & 0x0000FF00) >> 8);
          pArray[3] = Convert.ToByte((Addr & 0x000000FF));

          uint dataIndex = 4; 
          for (uint i = index; i < (index + noDataHexline); i++ ) //noDataHexline rows/loop in PIC24
          {  
            //Offset must not be visited again! break.
            if (fileData[i] != null && RECTYPE_EXTLINADDR == getRecTypeFromHexLine(fileData[i]))
            {
              err = true;
              break;
            }

            if (fileData[i] != null && RECTYPE_DATA == getRecTypeFromHexLine(fileData[i]))
            {
              tempData = getDataFromHexLine(fileData[i]);
              Addr = addH;
              Addr += getAddrFromHexLine(fileData[i]); 
              if (Addr > UserProgEndAddrRow)
              {
                for (uint j = 0; j < noDataHexline; j++ )
                {
                  pArray[dataIndex] = 0xFF;
                  dataIndex++;
                }
              }
              else
              {
                for (uint j = 0; j < noDataHexline; j++ )
                {
                  pArray[dataIndex] = tempData[j];
                  dataIndex++;
                }
              }
            }
            else // Fill data [void] 
            {
              for (uint j = 0; j < noDataHexline; j++ )
              {
                pArray[dataIndex] = 0xFF;
                dataIndex++;
              }
            }
          }

          currLineNo = Convert.ToUInt16(noDataHexline + index);        
          return pArray;
        }
        //Method: Iterate the hexFile and create all rows needed.
        //Param:  void
        //Return: ArrayList containing rows as byte[]
        public ArrayList makePIC24Hrows()
        {
          ArrayList rowList = new ArrayList();
          byte[] pArray = new byte[RowSize];  
          UInt32 nextAddress;

          int rowInsert=0;
          while ((currLineNo < (totLines - 1)) && (!err))
          {
            pArray = makePIC24Hrow();

            nextAddress = Convert.ToUInt32(pArray[0]) << 24;
            nextAddress += Convert.ToUInt32(pArray[1]) << 16;
            nextAddress += Convert.ToUInt32(pArray[2]) << 8;
            nextAddress += Convert.ToUInt32(pArray[3]);
            
            if (nextAddress >= PageSize)
            {
              rowList.Insert(rowInsert++, pArray);
            }
            else
            {
              rowList.Add(pArray);
            }
          }
          
          if (err)    // Func failed, return empty ArrayList
          {
            rowList.Clear();
          }
       
          // Adding CRC and send to manikin.


          CalculateCRC CRCalc = new CalculateCRC();
          ArrayList data = new ArrayList();
          
          foreach (byte[] entry in rowList)
          {
            for (rowInsert = 0; rowInsert < RowSize; rowInsert++ )
            {
              data.Add(entry[rowInsert]);
            }
          }
          
          byte[] bytes = new byte[data.Count];
          data.CopyTo(bytes);
          Crc = CRCalc.CalcCRC(bytes);
          
          return rowList;    //Got pic24H data rows + size of 4 bytes.
        }
        //Method: gets databytes in a hex line, as a byte[]
        //Param:  Hexline as string
        //Return: byte[] - containing up to 16 bytes of data.
        byte[] getDataFromHexLine(string hexLine)
        {
          int indexStart, noBytes;
          string strByte;
          
          byte[] tempData = new byte[noDataHexline];
          
          noBytes = getLenFromHexLine(hexLine);

          if (noBytes > tempData.Length)
          {
            err = true;
            tempData = new byte[noBytes];
          }
        
          indexStart = 9;
          for (uint index = 0; index < noBytes; index++)
          {
            strByte = hexLine.Substring(indexStart, 2);
            tempData[index] = Convert.ToByte(strByte, 16);
            indexStart += 2;
          }
          return tempData;
        }
        //Method: lines in whole hexFile, as string[]
        //Param:  Hexfile as string[]
        //Return: Bool - when true lines are correct
        public bool hexFile(string fullPath)
        {
          uint cntLines = 0;

            try
            {
                // Pass the file path and file name to the StreamReader constructor
                using (StreamReader sr = File.OpenText(fullPath))
                {
                    // Read lines until EOF
                    while ((fileData[cntLines] = sr.ReadLine()) != null)
                    {
                        if (!IsHexLine(fileData[cntLines]))
                        {
                            return false;
                        }
                        cntLines++;
                    }
                    totLines = cntLines;
                }
            }
            catch (Exception e)
            {
                // Let the user know what went wrong.
                Console.WriteLine(e);
                return false;
            }
          return true;
        }
        //Method: Getting Rectype from hex line
        //Param:  hex line as string
        //Return: rectype as byte
        byte getRecTypeFromHexLine(string hexLine)
        {
          return Convert.ToByte(hexLine.Substring(7, 2), 16); ;
        }
        //Method: Getting data block lenght from hex line
        //Param:  hex line as string
        //Return: block lenght according to hex line as Byte.
        byte getLenFromHexLine(string hexLine)
        {
          return Convert.ToByte(hexLine.Substring(1, 2), 16);
        }
        //Method: Gets data block address from hex line
        //Param:  hex line as string
        //Return: 2 bytes - Address from hex line
        UInt16 getAddrFromHexLine(string hexLine)
        {
          return Convert.ToUInt16(hexLine.Substring(3, 4), 16);
        }
        //Method: Gets data block address from hex line
        //Param:  hex line as string
        //Return: 2 bytes - Address from hex line
        UInt16 getAddrHFromHexLine(string hexLine)
        {
            if (getRecTypeFromHexLine(hexLine) != RECTYPE_EXTLINADDR)
          {
            err = true;
            return 0;
          }
          return Convert.ToUInt16(hexLine.Substring(9, 4), 16);
        }
        //Method: Getting calculated CRC for data generated in function makePIC24Hrows()
        //Param:  void
        //Return: CRC as ushort
        public ushort getCRC()
        {
          return Crc;
        }
        //Method: Used to read STM32 hex files and convert data to arrays filled with binary data
        //Param:  The length of the data field that will be created on the arunio on result
        //        arudio takes care of this limitation and writes data correctly, just join
        //        all resulting arrays together
        //Return: ArrayList containing byte[] elements
        public ArrayList makeSTM32rows(ushort dataLen)
        {
            byte[] data = new byte[dataLen + 4];
            UInt32 Addr = 0;
            ushort dataIndex = 0;
            bool newAddr = true;
            uint index = 0;
            ArrayList pArrayList = new ArrayList();
            UInt32 recType = 0xFF;
            byte[] tempData = new byte[256];
            byte moreData = 0;
            bool endFlag = false;

            data.Initialize();

            while (true)
            {
                if (newAddr)
                {
                    recType = getRecTypeFromHexLine(fileData[index]);
                    switch (recType)
                    {
                        case RECTYPE_DATA:  // Data record
                            Addr = getAddrFromHexLine(fileData[index]) + addH;

                            break;
                        case RECTYPE_EOF:   // EOF
                            return pArrayList; // Return data
                        
                        case RECTYPE_EXTLINADDR:    // Extended address record
                            Addr = Convert.ToUInt32(getAddrHFromHexLine(fileData[index]) << 16);
                            addH = Addr;
                            index++;  //Jump to next address containing data
                            Addr += getAddrFromHexLine(fileData[index]);
                            break;
                        case RECTYPE_EXTSTARTLINADDR:    
                            break;
                        default:    // Unknown record type, invalid file!
                            pArrayList.Clear();
                            err = true;
                            return pArrayList;
                    }
                    
                    dataIndex = 0;
                    data[dataIndex++] = Convert.ToByte((Addr & 0xFF000000) >> 24);
                    data[dataIndex++] = Convert.ToByte((Addr & 0x00FF0000) >> 16);
                    data[dataIndex++] = Convert.ToByte((Addr & 0x0000FF00) >> 8);
                    data[dataIndex++] = Convert.ToByte((Addr & 0x000000FF));
                    
                    newAddr = false;
                } // newAddr

                recType = getRecTypeFromHexLine(fileData[index]);
                switch (recType)
                {
                    case RECTYPE_DATA:  // Data record
                        moreData = getLenFromHexLine(fileData[index]);
                        if (dataIndex + moreData > data.Length || getAddrFromHexLine(fileData[index]) + addH != Addr + dataIndex - 4)
                        {
                            Array.Resize<byte>(ref data, dataIndex);   // If we only resize to dataIndex, then we should not add CRC. 
                            pArrayList.Add(data);
                            data = new byte[dataLen + 4];
                            data.Initialize();
                            newAddr = true;
                            if (index > 0)
                                index--;   // Jump a row down and start from there
                            break;
                        }
                        tempData = getDataFromHexLine(fileData[index]);
                        for (int i = 0; i < moreData; i++)
                            data[dataIndex++] = tempData[i];
                        
                        // Satisfied?
                        if (dataIndex >= data.Length)
                        {
                            pArrayList.Add(data);
                            data = new byte[dataLen + 4];
                            data.Initialize();
                            newAddr = true;
                        }
                        break;
                    case RECTYPE_EOF:   // EOF
                        endFlag = true;
                        break;
                    case RECTYPE_EXTLINADDR:    // Extended address record
                        if (dataIndex > 4) // Data to write first!
                        {
                            Array.Resize<byte>(ref data, dataIndex);
                            pArrayList.Add(data);
                        }
                        data = new byte[dataLen + 4];
                        data.Initialize();
                        newAddr = true;
                        index--;   // Revisit the address record to update the upper address
                        break;
                    case RECTYPE_EXTSTARTLINADDR:
                        break;

                    default:    // Unknown record type, invalid file!
                        pArrayList.Clear();
                        err = true;
                        return pArrayList;
                }

                // Next!
                index++;

                if (index >= totLines)
                {
                    endFlag = true;
                }

                if (endFlag)
                    break;              
            }

            // Save remaining data

            // Cut to data size
            if (dataIndex > 4)
            {
                Array.Resize<byte>(ref data, dataIndex);
                pArrayList.Add(data);
            }

            return pArrayList;
        }
      }
  }
