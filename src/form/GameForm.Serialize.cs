/*
 * Writes the running game state to a stream as one long run of values in a fixed order, and
 * separately reads a block of system settings back from another stream. Serialize walks the static
 * fields of GameForm section by section. Most sections are fixed-size arrays, a written count with
 * that many entries, or a set of enabled flags followed by detail records only for flagged
 * entries. Nothing in the stream marks where a field starts, so the reader must repeat these reads
 * in exactly this order and with the same widths. Deserialize_sys sets SenmonMax and KentikuMax,
 * and Serialize uses both as loop bounds, so the size of a game save depends on system data loaded
 * earlier.
 */
using java.io;
using kairo.unity.util;
using System;

namespace form
{
	public partial class GameForm : MyFormBase
	{

        //シリアライズ処理
        public static void Serialize(java.io.OutputStream os){
            // The version int is the first value written. After it, a field's position is set only
            // by the order of the writes, so adding, removing or reordering any write moves every
            // later field for whatever reads this stream.
            StreamUtil.WriteInt(os,SaveVersion);
            StreamUtil.WriteString(os,ZaibatuName);
            StreamUtil.WriteInt(os,TimeDay);
            StreamUtil.WriteInt(os,SetDrawWall);
            // No count is written for HelpTalk or NewsTalk. The reader must already know both
            // lengths, and resizing either array changes how much data follows.
            for (int i=0;i<HelpTalk.Length;i++){
                StreamUtil.WriteShort(os,HelpTalk[i]);
            
            }
            for (int i=0;i<NewsTalk.Length;i++){
                StreamUtil.WriteShort(os,NewsTalk[i]);
            
            }
            for (int i=0;i<EventCall.Length;i++){
                StreamUtil.WriteInt(os,EventCall[i]);
            
            }
            // EventMax is stored as a plain value and does not bound the next loop. That loop uses
            // EventMode.Length, so EventTemp and EventTemp2 must be at least as long. Each slot
            // writes three ints, interleaved.
            StreamUtil.WriteInt(os,EventMax);
            for (int i=0;i<EventMode.Length;i++){
                StreamUtil.WriteInt(os,EventMode[i]);
            StreamUtil.WriteInt(os,EventTemp[i]);
            StreamUtil.WriteInt(os,EventTemp2[i]);
                
            }
            // NewsMax is written first and then bounds the loop, so a reader knows the entry count
            // up front. Each entry is two strings, an int and a byte, and the news arrays must
            // hold at least NewsMax entries.
            StreamUtil.WriteInt(os,NewsMax);
            for (int i=0;i<NewsMax;i++){
                StreamUtil.WriteString(os,NewsTitle[i]);
                StreamUtil.WriteString(os,NewsHonbun[i]);
                StreamUtil.WriteInt(os,NewsDay[i]);
                StreamUtil.WriteByte(os,NewsMode[i]);
            }
            // Each tournament entry is four score ints followed by its TaikaiKako int. For
            // example, TaikaiMax 2 gives 2 × (4 + 1) = 10 ints after the count.
            StreamUtil.WriteInt(os,TaikaiMax);
            for (int i=0;i<TaikaiMax;i++){
                for (int j=0;j<4;j++){
                    StreamUtil.WriteInt(os,TaikaiTokuten[i][j]);                
                }
                StreamUtil.WriteInt(os,TaikaiKako[i]);
            }
            
            // These six ints are scalar values, written one after another with no count.
            StreamUtil.WriteInt(os,TaikaiZikkoIndex);
            StreamUtil.WriteInt(os,TaikaiZikkoHuman);
            StreamUtil.WriteInt(os,TaikaiZikkoStep);
            StreamUtil.WriteInt(os,TaikaiZikkoTimeDay);
            StreamUtil.WriteInt(os,TaikaiZikkoReport);
            StreamUtil.WriteInt(os,TaikaiZikkoBillIndex);
            
            StreamUtil.WriteInt(os,SysZyuminOn);
            StreamUtil.WriteInt(os,ItemDevNow);
            StreamUtil.WriteInt(os,ItemDevMax);
            StreamUtil.WriteInt(os,ItemDevIndex);
            // ItemMax is not written, so the reader must already know the item count. Each item
            // writes two bytes.
            for (int i=0;i<ItemMax;i++){
                StreamUtil.WriteByte(os,ItemEnabled[i]);
                StreamUtil.WriteByte(os,ItemHave[i]);
            }
            // Bills are written in two passes. First comes one enabled byte per bill, then detail
            // records only for bills whose flag is above zero. For example, BillMax 3 with flags
            // 1, 0, 2 writes three flag bytes and then records for bills 0 and 2 only. A reader
            // uses the flag block to know which indices the records belong to.
            StreamUtil.WriteInt(os,BillMax);
            for (int i=0;i<BillMax;i++){
                StreamUtil.WriteByte(os,BillEnabled[i]);
            }
            for (int i=0;i<BillMax;i++){
                if (BillEnabled[i]>0){
                    StreamUtil.WriteString(os,BillName[i]);
                    StreamUtil.WriteShort(os,BillPointX[i]);
                    StreamUtil.WriteShort(os,BillPointY[i]);
                    StreamUtil.WriteInt(os,BillTime[i]);
                    StreamUtil.WriteInt(os,BillRieki[i]);
                    StreamUtil.WriteInt(os,BillUriage[i]);
                    StreamUtil.WriteInt(os,BillTimeDay[i]);
                    StreamUtil.WriteShort(os,BillKentiku[i]);
                    StreamUtil.WriteShort(os,BillObjec[i]);
                    StreamUtil.WriteShort(os,BillHuman[i]);
                    StreamUtil.WriteByte(os,BillMeet[i]);
                    StreamUtil.WriteByte(os,BillKouzi[i]);
                    StreamUtil.WriteByte(os,BillItemKaisu[i]);
                    StreamUtil.WriteShort(os,BillGraph[i]);
                    StreamUtil.WriteShort(os,BillWaitMax[i]);
                    StreamUtil.WriteInt(os,BillRaikyaku[i]);
                    StreamUtil.WriteInt(os,BillBonus[i]);
                    // BillPlusObjecMax works as a length prefix: the short written here is the
                    // number of shorts the next loop writes for this bill.
                    StreamUtil.WriteShort(os,BillPlusObjecMax[i]);
                    for (int j=0;j<BillPlusObjecMax[i];j++){
                        StreamUtil.WriteShort(os,BillPlusObjec[i][j]);
                    }
                    StreamUtil.WriteByte(os,BillInNow[i]);
                    StreamUtil.WriteByte(os,BillInMax[i]);
                    // SenmonMax is not written in the game save. It comes from Deserialize_sys, so
                    // every enabled bill ends with SenmonMax bytes; for example, SenmonMax 5 adds
                    // five bytes per record.
                    for (int j=0;j<SenmonMax;j++){
                        StreamUtil.WriteByte(os,BillSenmon[i][j]);
                    }
                }
            }
            // Objects use the same flag-block-then-details layout as bills, preceded by ObjecMax
            // and ObjecIndex.
            StreamUtil.WriteInt(os,ObjecMax);
            StreamUtil.WriteInt(os,ObjecIndex);
            for (int i=0;i<ObjecMax;i++){
                StreamUtil.WriteByte(os,ObjecEnabled[i]);            
            }
            for (int i=0;i<ObjecMax;i++){
                if (ObjecEnabled[i]>0){
                    StreamUtil.WriteByte(os,ObjecHanten[i]);
                    StreamUtil.WriteShort(os,ObjecUpDown[i]);
                    StreamUtil.WriteShort(os,ObjecHuman[i]);
                    StreamUtil.WriteByte(os,ObjecSyurui[i]);
                    StreamUtil.WriteShort(os,ObjecKentiku[i]);
                    StreamUtil.WriteShort(os,ObjecBill[i]);
                    StreamUtil.WriteInt(os,ObjecX[i]);
                    StreamUtil.WriteInt(os,ObjecY[i]);
                    StreamUtil.WriteShort(os,ObjecCX[i]);
                    StreamUtil.WriteShort(os,ObjecCY[i]);
                    StreamUtil.WriteShort(os,ObjecTX[i]);
                    StreamUtil.WriteShort(os,ObjecTY[i]);
                    StreamUtil.WriteShort(os,ObjecWX[i]);
                    StreamUtil.WriteShort(os,ObjecWY[i]);
                    StreamUtil.WriteShort(os,ObjecSY[i]);
                    StreamUtil.WriteByte(os,ObjecVisible[i]);
                    StreamUtil.WriteShort(os,ObjecTakasa[i]);
                    // Each speech-bubble slot always writes its time short. Only when that time is
                    // above zero do two more shorts and two ints follow, so a reader has to check
                    // the time before reading the rest. The slot count is this object's row length
                    // and is not written.
                    for (int j=0;j<ObjecFukidasiTime[i].Length;j++){
                        StreamUtil.WriteShort(os,ObjecFukidasiTime[i][j]);
                        if (ObjecFukidasiTime[i][j]>0){
                            StreamUtil.WriteShort(os,ObjecFukidasiIndex[i][j]);
                            StreamUtil.WriteShort(os,ObjecFukidasiEndTime[i][j]);
                            StreamUtil.WriteInt(os,ObjecFukidasiNow[i][j]);
                            StreamUtil.WriteInt(os,ObjecFukidasiPlus[i][j]);
                        }
                    }
                }
            }
            StreamUtil.WriteInt(os,ZaibatuTikaRank);
            StreamUtil.WriteInt(os,ZaibatuZenkaiTikaRank);
            StreamUtil.WriteInt(os,ZaibatuZenkaiTikaNedan);
            StreamUtil.WriteInt(os,TownIndex);
            StreamUtil.WriteInt(os,TownScale);
            StreamUtil.WriteInt(os,TownRocket);
            // Four slots, each writing three interleaved ints from TownPlusPara, KenkyuPoint and
            // KenkyuPointMax.
            for (int i=0;i<4;i++){
                StreamUtil.WriteInt(os,TownPlusPara[i]);
                StreamUtil.WriteInt(os,KenkyuPoint[i]);
                StreamUtil.WriteInt(os,KenkyuPointMax[i]);
            }
            
            // Birds differ from bills and objects. BirdMax is written but does not bound the loop,
            // which uses BirdEnabled.Length. Each flag is a full int, and each bird's ten ints
            // follow its own flag directly rather than after a separate flag block.
            StreamUtil.WriteInt(os,BirdMax);
            for (int i=0;i<BirdEnabled.Length;i++){
                StreamUtil.WriteInt(os,BirdEnabled[i]);
                if (BirdEnabled[i]>0){
                    StreamUtil.WriteInt(os,BirdObjec[i]);
                    StreamUtil.WriteInt(os,BirdGraph[i]);
                    StreamUtil.WriteInt(os,BirdDegree[i]);
                    StreamUtil.WriteInt(os,BirdX[i]);
                    StreamUtil.WriteInt(os,BirdY[i]);
                    StreamUtil.WriteInt(os,BirdPX[i]);
                    StreamUtil.WriteInt(os,BirdPY[i]);
                    StreamUtil.WriteInt(os,BirdMode[i]);
                    StreamUtil.WriteInt(os,BirdTime[i]);
                    StreamUtil.WriteInt(os,BirdSpeed[i]);
                }
            }
            // Every cloud slot writes five ints, with no count and no enabled check. CloudX.Length
            // sets the count, so the other cloud arrays must be at least as long.
            for (int i=0;i<CloudX.Length;i++){
                StreamUtil.WriteInt(os,CloudX[i]);
                StreamUtil.WriteInt(os,CloudY[i]);
                StreamUtil.WriteInt(os,CloudMode[i]);
                StreamUtil.WriteInt(os,CloudRain[i]);
                StreamUtil.WriteInt(os,CloudTakasaY[i]);
            }
            StreamUtil.WriteInt(os,ZaibatuKenMax);
            StreamUtil.WriteInt(os,ZaibatuClear);
            StreamUtil.WriteInt(os,Shikin);
            // SyusiList is a fixed 7 × 2 × 3 block, 42 ints in total, written with the last index
            // changing fastest.
            for (int i=0;i<7;i++){
                for (int j=0;j<2;j++){
                    for (int k=0;k<3;k++){
                        StreamUtil.WriteInt(os,SyusiList[i][j][k]);    
                    }
                }
            }
            StreamUtil.WriteInt(os,YTime);
            StreamUtil.WriteInt(os,YTemp);
            
            StreamUtil.WriteInt(os,CameraX);
            StreamUtil.WriteInt(os,CameraY);
            StreamUtil.WriteInt(os,PointX);
            StreamUtil.WriteInt(os,PointY);
            StreamUtil.WriteInt(os,PointerIndex);
            StreamUtil.WriteInt(os,PointerTime);
            StreamUtil.WriteInt(os,PointerX);
            StreamUtil.WriteInt(os,PointerY);
            StreamUtil.WriteInt(os,PointerZenkaiX);
            StreamUtil.WriteInt(os,PointerZenkaiY);
            StreamUtil.WriteInt(os,PointerTimeHuman);
            
            StreamUtil.WriteInt(os,KenkyuIndex);
            StreamUtil.WriteInt(os,KenkyuNow);
            
            StreamUtil.WriteInt(os,JobChosenMax);
            // SenmonMax ints follow, again bounded by the value loaded from system data.
            for (int i=0;i<SenmonMax;i++){
                StreamUtil.WriteInt(os,SenmonPointList[i]);
            }
            // KentikuMax is not written here because Deserialize_sys supplies it. Each building
            // writes two bytes, two ints and two shorts.
            for (int i=0;i<KentikuMax;i++){
                StreamUtil.WriteByte(os,KentikuEnabled[i]);
                StreamUtil.WriteByte(os,KentikuBillMax[i]);
                StreamUtil.WriteInt(os,KentikuRieki[i]);
                StreamUtil.WriteInt(os,KentikuShihon[i]);
                StreamUtil.WriteShort(os,KentikuNumber[i]);
                StreamUtil.WriteShort(os,KentikuTimeKenkyu[i]);
            }
            
            StreamUtil.WriteInt(os,CameraZenkaiX);
            StreamUtil.WriteInt(os,CameraZenkaiY);
            StreamUtil.WriteInt(os,IzyuNow);
            StreamUtil.WriteInt(os,IzyuMax);
            StreamUtil.WriteInt(os,IzyuTime);
                        
            // IzyuList is written by its own length with no prefix.
            for (int i=0;i<IzyuList.Length;i++){
                StreamUtil.WriteByte(os,IzyuList[i]);
            }
            // Jobs are written as a count, then one byte, one byte and one short per job.
            StreamUtil.WriteInt(os,JobMax);
            for (int i=0;i<JobMax;i++){
                StreamUtil.WriteByte(os,JobEnabled[i]);
                StreamUtil.WriteByte(os,JobSkill[i]);
                StreamUtil.WriteShort(os,JobBill[i]);
            }
            // Only resident 0's name, face and body are written here. The names of residents 1 and
            // up are written at the very end of the save.
            StreamUtil.WriteString(os,ZyuminName[0]);
            StreamUtil.WriteShort(os,ZyuminFace[0]);
            StreamUtil.WriteShort(os,ZyuminBody[0]);
            // ZyuminMax is not written. For each resident, the loop writes three bytes and then
            // one pair of shorts per element of ZyuminParaNow_[i], so ZyuminParaMoto[i] must be at
            // least that long.
            for (int i=0;i<ZyuminMax;i++){
                StreamUtil.WriteByte(os,ZyuminEnabled[i]);
                StreamUtil.WriteByte(os,ZyuminHuman[i]);
                StreamUtil.WriteByte(os,ZyuminJobIndex[i]);
                for (int j=0;j<ZyuminParaNow_[i].Length;j++){                    
                    StreamUtil.WriteShort(os,ZyuminParaNow_[i][j]);
                    StreamUtil.WriteShort(os,ZyuminParaMoto[i][j]);
                }
            }
            // Each meeting writes its flag inline. MeetHumanMax[i] is written before the loop it
            // bounds, and that loop writes two shorts per member.
            for (int i=0;i<MeetEnabled.Length;i++){
                StreamUtil.WriteByte(os,MeetEnabled[i]);
                if (MeetEnabled[i]>0){
                    StreamUtil.WriteInt(os,MeetMode[i]);
                    StreamUtil.WriteInt(os,MeetTime[i]);
                    StreamUtil.WriteInt(os,MeetFirstTime[i]);
                    StreamUtil.WriteInt(os,MeetHumanNow[i]);
                    StreamUtil.WriteInt(os,MeetHumanMax[i]);
                    for (int j=0;j<MeetHumanMax[i];j++){
                        StreamUtil.WriteShort(os,MeetHumanNowList[i][j]);
                        StreamUtil.WriteShort(os,MeetHumanMaxList[i][j]);
                    }
                    StreamUtil.WriteInt(os,MeetBill[i]);
                    StreamUtil.WriteInt(os,MeetNextKigae[i]);
                }
            }
            // Each row writes an inline flag. If the flag is set, GyoretuMax[i] is written as the
            // count of GyoretuHuman shorts that follow.
            for (int i=0;i<GyoretuEnabled.Length;i++){
                StreamUtil.WriteByte(os,GyoretuEnabled[i]);                    
                if (GyoretuEnabled[i]>0){
                    StreamUtil.WriteByte(os,GyoretuMax[i]);                    
                    StreamUtil.WriteShort(os,GyoretuRyoko[i]);                    
                    for (int j=0;j<GyoretuMax[i];j++){
                        StreamUtil.WriteShort(os,GyoretuHuman[i][j]);
                    }
                    // The slot count comes from row 0 of GyoretuVisible, so row i of
                    // GyoretuVisible, X, Y and Anime must each have at least that many entries.
                    for (int j=0;j<GyoretuVisible[0].Length;j++){
                        StreamUtil.WriteByte(os,GyoretuVisible[i][j]);
                        StreamUtil.WriteShort(os,GyoretuX[i][j]);
                        StreamUtil.WriteShort(os,GyoretuY[i][j]);
                        StreamUtil.WriteShort(os,GyoretuAnime[i][j]);            
                        
                    }
                }
            }
            // Humans use the flag-block layout, but here each flag is an int rather than a byte.
            // HumanMax and HumanIndex come before the flags.
            StreamUtil.WriteInt(os,HumanMax);  
            StreamUtil.WriteInt(os,HumanIndex);   
            for (int i=0;i<HumanMax;i++){
                StreamUtil.WriteInt(os,HumanEnabled[i]);                                    
            }
            for (int i=0;i<HumanMax;i++){
                if (HumanEnabled[i]>0){   
                StreamUtil.WriteShort(os,HumanDegree[i]);  
                StreamUtil.WriteShort(os,HumanWalkLong[i]);  
                StreamUtil.WriteShort(os,HumanGoalLong[i]);  
                StreamUtil.WriteInt(os,HumanTime[i]);  
                StreamUtil.WriteInt(os,HumanStop[i]);  
                StreamUtil.WriteByte(os,HumanActionMode[i]);  
                StreamUtil.WriteShort(os,HumanActionTime[i]);  
                StreamUtil.WriteShort(os,HumanAnime[i]);  
                StreamUtil.WriteByte(os,HumanTempAnime[i]);  
                StreamUtil.WriteByte(os,HumanGyoretu[i]);  
                StreamUtil.WriteInt(os,HumanX[i]);  
                StreamUtil.WriteInt(os,HumanY[i]);  
                StreamUtil.WriteShort(os,HumanHome[i]);  
                StreamUtil.WriteShort(os,HumanBill[i]);  
                StreamUtil.WriteByte(os,HumanBillMode[i]);  
                StreamUtil.WriteByte(os,HumanBillData[i]);  
                StreamUtil.WriteShort(os,HumanNextFuki[i]);  
                StreamUtil.WriteShort(os,HumanNextBill[i]);  
                StreamUtil.WriteShort(os,HumanMode[i]);  
                StreamUtil.WriteShort(os,HumanChokin[i]);  
                StreamUtil.WriteInt(os,HumanJobChange[i]);
                StreamUtil.WriteShort(os,HumanZyumin[i]);  
                StreamUtil.WriteByte(os,HumanGraph[i]);  
                StreamUtil.WriteByte(os,HumanBillWaitCount[i]);  
                StreamUtil.WriteShort(os,HumanBillMax[i]);  
                StreamUtil.WriteShort(os,HumanFace_[i]);  
                StreamUtil.WriteByte(os,HumanKigae[i]);  
                StreamUtil.WriteShort(os,HumanObjec[i]);  
                StreamUtil.WriteShort(os,HumanTanka[i]);  
                StreamUtil.WriteByte(os,HumanBonus[i]);  
                // HumanByte is written by this human's row length with no prefix, so the reader
                // must know the length.
                for (int j=0;j<HumanByte[i].Length;j++){
                StreamUtil.WriteByte(os,HumanByte[i][j]);  
                }
                StreamUtil.WriteByte(os,HumanMeetHost[i]);  
                StreamUtil.WriteInt(os,HumanMeetWait[i]);  
                StreamUtil.WriteByte(os,HumanChangeTime[i]);  
                StreamUtil.WriteShort(os,HumanGoMeet[i]);  
                // The car slot count is taken from row 0 of HumanHaveCar for every human.
                for (int j=0;j<HumanHaveCar[0].Length;j++){
                    StreamUtil.WriteByte(os,HumanHaveCar[i][j]);  
                }
                // Only the first two entries of HumanRireki are saved.
                StreamUtil.WriteShort(os,HumanRireki[i][0]);  
                StreamUtil.WriteShort(os,HumanRireki[i][1]);  
                StreamUtil.WriteByte(os,HumanCarIndex[i]);  
                StreamUtil.WriteByte(os,HumanCarYoyaku[i]);  
                StreamUtil.WriteByte(os,HumanCarCount[i]);  
                StreamUtil.WriteByte(os,HumanWalkPItem[i]);
                StreamUtil.WriteByte(os,HumanPNow[i]);  
                // HumanPMax is written here, ahead of the path-point loop it bounds, so a reader
                // learns the point count before the points.
                StreamUtil.WriteByte(os,HumanPMax[i]);  
                StreamUtil.WriteByte(os,HumanNarabuLock[i]);
                StreamUtil.WriteShort(os,HumanNarabuIndex[i]);
                StreamUtil.WriteByte(os,HumanNarabuDirec[i]);
                StreamUtil.WriteByte(os,HumanNarabuNon[i]);
                StreamUtil.WriteShort(os,HumanLastPX[i]);
                StreamUtil.WriteShort(os,HumanLastPY[i]);
                StreamUtil.WriteShort(os,HumanZenkaiPointX[i]);
                StreamUtil.WriteShort(os,HumanZenkaiPointY[i]);
                // Each path point writes two ints. For example, HumanPMax 3 gives six ints.
                for (int j=0;j<HumanPMax[i];j++){
                    StreamUtil.WriteInt(os,HumanPX[i][j]);
                    StreamUtil.WriteInt(os,HumanPY[i][j]);
                }               
                StreamUtil.WriteShort(os,HumanZX[i]);  
                StreamUtil.WriteShort(os,HumanZY[i]);  
                StreamUtil.WriteByte(os,HumanPet[i]);
                StreamUtil.WriteByte(os,HumanHavePet[i]);
                StreamUtil.WriteInt(os,HumanMountX[i]);  
                StreamUtil.WriteInt(os,HumanMountY[i]);  
                StreamUtil.WriteShort(os,HumanMountAnime[i]);  
                StreamUtil.WriteByte(os,HumanMountZY[i]);
                StreamUtil.WriteByte(os,HumanRoadCancel[i]);
                }
            }            
            
            //本来、ゲームセーブにはマップデータなど入れないが、自由度向上のためにやむをえず。
            StreamUtil.WriteInt(os,MapMaxX);
            // Both map loops use <=, so the grid covers (MapMaxX + 1) × (MapMaxY + 1) cells, with
            // x outer and y inner. For example, MapMaxX 2 and MapMaxY 1 give six cells, each
            // written as a byte, a byte and a short.
            StreamUtil.WriteInt(os,MapMaxY);
            for (int i=0;i<=MapMaxX;i++){
                for (int j=0;j<=MapMaxY;j++){
                    StreamUtil.WriteByte(os,MapIndex[i][j]);                
                    StreamUtil.WriteByte(os,MapTakasa[i][j]);                
                    StreamUtil.WriteShort(os,MapData[i][j]);                
                }
            }
            
            // Each history slot writes two ints, interleaved. TownKakoUriage must be at least as
            // long as TownKakoKokudaka.
            for (int i=0;i<TownKakoKokudaka.Length;i++){
                StreamUtil.WriteInt(os,TownKakoKokudaka[i]);
                StreamUtil.WriteInt(os,TownKakoUriage[i]);
            }
            
            // Two scalar ints come before the research balance table.
            StreamUtil.WriteInt(os,YatinKyonenMax);
            StreamUtil.WriteInt(os,YatinMax);
            // The inner lengths come from [0] and [0][0], so the table is treated as a rectangular
            // three-level block and written with the last index changing fastest.
            for (int i=0;i<BalanceKenkyuPlus.Length;i++){
                for (int j=0;j<BalanceKenkyuPlus[0].Length;j++){
                    for (int k=0;k<BalanceKenkyuPlus[0][0].Length;k++){
                        StreamUtil.WriteShort(os,BalanceKenkyuPlus[i][j][k]);
                    }
                }
            }
            
            StreamUtil.WriteInt(os,GameSpeed);
            // The "new" flags are written as separate blocks, one per catalog, each sized by its
            // own count. KentikuHakkutuNew and KentikuHakkenNew are two distinct KentikuMax-byte
            // blocks.
            for (int i=0;i<KentikuMax;i++){
                StreamUtil.WriteByte(os,KentikuHakkutuNew[i]);                    
            }
            for (int i=0;i<JobMax;i++){
                StreamUtil.WriteByte(os,JobHakkenNew[i]);
            }
            for (int i=0;i<ItemMax;i++){
                StreamUtil.WriteByte(os,ItemHakkenNew[i]);
            }
            // Each tournament writes an int for its enabled state followed by a byte for its new
            // flag.
            for (int i=0;i<TaikaiMax;i++){
                StreamUtil.WriteInt(os,TaikaiEnabled[i]);
                StreamUtil.WriteByte(os,TaikaiHakkenNew[i]);
            }
            for (int i=0;i<KentikuMax;i++){
                StreamUtil.WriteByte(os,KentikuHakkenNew[i]);
            }
            
            StreamUtil.WriteInt(os,ItemKigaeTimeDay);
            StreamUtil.WriteInt(os,ItemKigaeFace);
            StreamUtil.WriteInt(os,ItemKigaeBody);
            
            // The loop starts at 1 because resident 0's name was already written earlier in the
            // save.
            for (int i=1;i<ZyuminMax;i++){
                StreamUtil.WriteString(os,ZyuminName[i]);
            }
                     
            
            // The log line runs only after every write has returned. The method neither flushes
            // nor closes os, so the caller keeps ownership of the stream.
            Log.Info("ゲームのセーブデータの準備完了");
            
        }
        
        /// <summary>
        /// Reads the system-settings layout from the stream into static fields, using a different
        /// field order from Serialize. SaveVersion is assigned here too, replacing its current
        /// value. Each count read from the stream is used right away as a loop bound, so SenmonMax
        /// and KentikuMax are set before anything indexed by them.
        /// </summary>
        public static void Deserialize_sys(java.io.InputStream stream){
        // Every read is inside one try. If any read or index throws, such as at the end of the
        // stream, the fields already assigned keep their new values, the later ones stay as they
        // were, and the method still returns normally.
        try{           
            SaveVersion=StreamUtil.ReadInt(stream);            
            ResourceVersion=StreamUtil.ReadInt(stream);            
            KirokuLoad=StreamUtil.ReadInt(stream);            
            KidouKaisuu=StreamUtil.ReadInt(stream);     
            // Only the first two volume slots are read.
            SoundVolume[0]=StreamUtil.ReadInt(stream);     
            SoundVolume[1]=StreamUtil.ReadInt(stream);               
            // The loop is bounded by KirokuTouroku.Length. Each record reads a string, a long and
            // a byte, so KirokuName and KirokuSuzi must be at least as long.
            for (int i=0;i<KirokuTouroku.Length;i++){
                KirokuName[i]=StreamUtil.ReadString(stream);       
                KirokuSuzi[i]=StreamUtil.ReadLong(stream);       
                KirokuTouroku[i]=StreamUtil.ReadByte(stream);       
            }
            for (int i=0;i<ZyuminGraphList.Length;i++){
                ZyuminGraphList[i]=StreamUtil.ReadByte(stream) ;
            }
            // SenmonMax is taken from the stream before the loop that uses it. SenmonEnabled needs
            // at least that many slots; otherwise the index exception lands in the catch and ends
            // the load.
            SenmonMax=StreamUtil.ReadInt(stream);
            for (int i=0;i<SenmonMax;i++){           
                SenmonEnabled[i]=StreamUtil.ReadByte(stream);
            }
            // KentikuMax bounds this loop and later sets the building sections of Serialize. Each
            // building reads an int, two bytes, four pairs of bytes and one more byte, which is
            // eleven bytes after the int.
            KentikuMax=StreamUtil.ReadInt(stream);
            for (int i=0;i<KentikuMax;i++){           
                KentikuHuman[i]=StreamUtil.ReadInt(stream);
                KentikuLevel[i]=StreamUtil.ReadByte(stream);
                KentikuItemMax[i]=StreamUtil.ReadByte(stream);
                for (int j=0;j<4;j++){           
                    KentikuUpSeikaku[i][j]=StreamUtil.ReadByte(stream);
                    KentikuUpKenkyu[i][j]=StreamUtil.ReadByte(stream);
                }                
                KentikuUpHanbai[i]=StreamUtil.ReadByte(stream);
            }
            
            // One string and six ints are read as scalar values, then SysZyuminHaveCar by its own
            // length, then four interleaved pairs.
            SysZyuminName=StreamUtil.ReadString(stream);
            SysZyuminFace=StreamUtil.ReadInt(stream);
            SysZyuminBody=StreamUtil.ReadInt(stream);
            SysZyuminKentikuPoint=StreamUtil.ReadInt(stream);
            SysZyuminJob=StreamUtil.ReadInt(stream);
            SysZyuminWalkItem=StreamUtil.ReadInt(stream);
            SysZyuminWalkLong=StreamUtil.ReadInt(stream);
            for (int i=0;i<SysZyuminHaveCar.Length;i++){           
                SysZyuminHaveCar[i]=StreamUtil.ReadInt(stream);
            }
            for (int i=0;i<4;i++){           
                SysZyuminPara[i]=StreamUtil.ReadInt(stream);
                SysZyuminKizyunPara[i]=StreamUtil.ReadInt(stream);
            }
            SysSpeedLockOff=StreamUtil.ReadInt(stream);
            // Only slot 2 of DebugMode is read from the stream.
            DebugMode[2]=StreamUtil.ReadInt(stream);
            
            // This reads one byte for each of the SenmonMax value read above.
            for (int i=0;i<SenmonMax;i++){           
                SenmonHakkenNew[i]=StreamUtil.ReadByte(stream);
            }
            PointingDevicePower=StreamUtil.ReadInt(stream);
        }catch(System.Exception e){
            // The exception is only logged, not rethrown, so a caller cannot tell a partial load
            // from a full one.
            Log.Info("エラー:GameForm_deseroalize_sys \n "+e);
        }
        
        }
	}
}
