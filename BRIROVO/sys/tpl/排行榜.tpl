<?xml version="1.0" encoding="utf-8"?>
<panel categ="" comments="" cx="1024" cy="768" TempletBackGroundColor="-16777216" TempletBackGroundImageFilePath="">
<tpl nameid="标题" type="tmpTxt" visible="True" EnableMoving="True" left="0" top="8" width="1024" height="48" fColor="-1" strtxt="排行榜" fontname="黑体" fontSize="32" Alignment="1" LineAlignment="1" />
<tpl nameid="排行榜" type="tmpPHB" visible="True" EnableMoving="True" left="8" top="64" width="860" height="240">
  <tpl nameid="排行榜标题" type="tmpPhbtitle" visible="True" EnableMoving="False" left="8" top="64" width="860" height="38" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="排名" type="tmpPhbColum" visible="True" EnableMoving="False" left="8" top="64" width="100" height="38" fColor="-256" strtxt="名次" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象编号" type="tmpPhbColum" visible="True" EnableMoving="False" left="108" top="64" width="140" height="38" fColor="-256" strtxt="编号" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象名称" type="tmpPhbColum" visible="True" EnableMoving="False" left="248" top="64" width="420" height="38" fColor="-256" strtxt="名称" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="最后得分" type="tmpPhbColum" visible="True" EnableMoving="False" left="668" top="64" width="200" height="38" fColor="-256" strtxt="得分" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
</tpl>
  <tpl nameid="排行榜记录1" type="tmpPhbjilu" visible="True" EnableMoving="False" left="8" top="104" width="860" height="38" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="排名" type="tmpPhbColum" visible="True" EnableMoving="False" left="8" top="104" width="100" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象编号" type="tmpPhbColum" visible="True" EnableMoving="False" left="108" top="104" width="140" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象名称" type="tmpPhbColum" visible="True" EnableMoving="False" left="248" top="104" width="420" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="最后得分" type="tmpPhbColum" visible="True" EnableMoving="False" left="668" top="104" width="200" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
</tpl>
  <tpl nameid="排行榜记录2" type="tmpPhbjilu" visible="True" EnableMoving="False" left="8" top="144" width="860" height="38" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="排名" type="tmpPhbColum" visible="True" EnableMoving="False" left="8" top="144" width="100" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象编号" type="tmpPhbColum" visible="True" EnableMoving="False" left="108" top="144" width="140" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象名称" type="tmpPhbColum" visible="True" EnableMoving="False" left="248" top="144" width="420" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="最后得分" type="tmpPhbColum" visible="True" EnableMoving="False" left="668" top="144" width="200" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
</tpl>
  <tpl nameid="排行榜记录3" type="tmpPhbjilu" visible="True" EnableMoving="False" left="8" top="184" width="860" height="38" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="排名" type="tmpPhbColum" visible="True" EnableMoving="False" left="8" top="184" width="100" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象编号" type="tmpPhbColum" visible="True" EnableMoving="False" left="108" top="184" width="140" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象名称" type="tmpPhbColum" visible="True" EnableMoving="False" left="248" top="184" width="420" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="最后得分" type="tmpPhbColum" visible="True" EnableMoving="False" left="668" top="184" width="200" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
</tpl>
  <tpl nameid="排行榜记录4" type="tmpPhbjilu" visible="True" EnableMoving="False" left="8" top="224" width="860" height="38" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="排名" type="tmpPhbColum" visible="True" EnableMoving="False" left="8" top="224" width="100" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象编号" type="tmpPhbColum" visible="True" EnableMoving="False" left="108" top="224" width="140" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象名称" type="tmpPhbColum" visible="True" EnableMoving="False" left="248" top="224" width="420" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="最后得分" type="tmpPhbColum" visible="True" EnableMoving="False" left="668" top="224" width="200" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
</tpl>
  <tpl nameid="排行榜记录5" type="tmpPhbjilu" visible="True" EnableMoving="False" left="8" top="264" width="860" height="38" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="排名" type="tmpPhbColum" visible="True" EnableMoving="False" left="8" top="264" width="100" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象编号" type="tmpPhbColum" visible="True" EnableMoving="False" left="108" top="264" width="140" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象名称" type="tmpPhbColum" visible="True" EnableMoving="False" left="248" top="264" width="420" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="最后得分" type="tmpPhbColum" visible="True" EnableMoving="False" left="668" top="264" width="200" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
</tpl>
</tpl>
<tpl nameid="排行榜柱状图1" type="tmpTrend" visible="True" EnableMoving="True" left="20" top="320" width="180" height="400" fColor="-1" strtxt="" fontname="黑体" fontSize="24" Alignment="1" LineAlignment="1" layouttype="0">
  <tpl nameid="数目" type="tmpTxt" visible="True" EnableMoving="False" left="20" top="320" width="178" height="24" fColor="-1" strtxt="0" fontname="黑体" fontSize="16" Alignment="1" LineAlignment="1" />
  <tpl nameid="百分比" type="tmpTxt" visible="True" EnableMoving="False" left="20" top="320" width="178" height="24" fColor="-23296" strtxt="" fontname="黑体" fontSize="16" Alignment="1" LineAlignment="1" />
  <tpl nameid="柱状图标题" type="tmpTxt" visible="True" EnableMoving="False" left="20" top="320" width="178" height="20" fColor="-1" strtxt="" fontname="黑体" fontSize="14" Alignment="1" LineAlignment="1" />
  <tpl nameid="柱条" type="tempZhzi" visible="True" EnableMoving="False" left="25" top="320" width="170" height="1" bfullbkColor="True" bkColor="-10185235" maxRang="100" minRang="0" maxHeight="324" cay="3.24" />
</tpl>
<tpl nameid="排行榜柱状图2" type="tmpTrend" visible="True" EnableMoving="True" left="220" top="320" width="180" height="400" fColor="-1" strtxt="" fontname="黑体" fontSize="24" Alignment="1" LineAlignment="1" layouttype="0">
  <tpl nameid="数目" type="tmpTxt" visible="True" EnableMoving="False" left="220" top="320" width="178" height="24" fColor="-1" strtxt="0" fontname="黑体" fontSize="16" Alignment="1" LineAlignment="1" />
  <tpl nameid="百分比" type="tmpTxt" visible="True" EnableMoving="False" left="220" top="320" width="178" height="24" fColor="-23296" strtxt="" fontname="黑体" fontSize="16" Alignment="1" LineAlignment="1" />
  <tpl nameid="柱状图标题" type="tmpTxt" visible="True" EnableMoving="False" left="220" top="320" width="178" height="20" fColor="-1" strtxt="" fontname="黑体" fontSize="14" Alignment="1" LineAlignment="1" />
  <tpl nameid="柱条" type="tempZhzi" visible="True" EnableMoving="False" left="225" top="320" width="170" height="1" bfullbkColor="True" bkColor="-10185235" maxRang="100" minRang="0" maxHeight="324" cay="3.24" />
</tpl>
<tpl nameid="排行榜柱状图3" type="tmpTrend" visible="True" EnableMoving="True" left="420" top="320" width="180" height="400" fColor="-1" strtxt="" fontname="黑体" fontSize="24" Alignment="1" LineAlignment="1" layouttype="0">
  <tpl nameid="数目" type="tmpTxt" visible="True" EnableMoving="False" left="420" top="320" width="178" height="24" fColor="-1" strtxt="0" fontname="黑体" fontSize="16" Alignment="1" LineAlignment="1" />
  <tpl nameid="百分比" type="tmpTxt" visible="True" EnableMoving="False" left="420" top="320" width="178" height="24" fColor="-23296" strtxt="" fontname="黑体" fontSize="16" Alignment="1" LineAlignment="1" />
  <tpl nameid="柱状图标题" type="tmpTxt" visible="True" EnableMoving="False" left="420" top="320" width="178" height="20" fColor="-1" strtxt="" fontname="黑体" fontSize="14" Alignment="1" LineAlignment="1" />
  <tpl nameid="柱条" type="tempZhzi" visible="True" EnableMoving="False" left="425" top="320" width="170" height="1" bfullbkColor="True" bkColor="-10185235" maxRang="100" minRang="0" maxHeight="324" cay="3.24" />
</tpl>
<tpl nameid="排行榜柱状图4" type="tmpTrend" visible="True" EnableMoving="True" left="620" top="320" width="180" height="400" fColor="-1" strtxt="" fontname="黑体" fontSize="24" Alignment="1" LineAlignment="1" layouttype="0">
  <tpl nameid="数目" type="tmpTxt" visible="True" EnableMoving="False" left="620" top="320" width="178" height="24" fColor="-1" strtxt="0" fontname="黑体" fontSize="16" Alignment="1" LineAlignment="1" />
  <tpl nameid="百分比" type="tmpTxt" visible="True" EnableMoving="False" left="620" top="320" width="178" height="24" fColor="-23296" strtxt="" fontname="黑体" fontSize="16" Alignment="1" LineAlignment="1" />
  <tpl nameid="柱状图标题" type="tmpTxt" visible="True" EnableMoving="False" left="620" top="320" width="178" height="20" fColor="-1" strtxt="" fontname="黑体" fontSize="14" Alignment="1" LineAlignment="1" />
  <tpl nameid="柱条" type="tempZhzi" visible="True" EnableMoving="False" left="625" top="320" width="170" height="1" bfullbkColor="True" bkColor="-10185235" maxRang="100" minRang="0" maxHeight="324" cay="3.24" />
</tpl>
<tpl nameid="排行榜柱状图5" type="tmpTrend" visible="True" EnableMoving="True" left="820" top="320" width="180" height="400" fColor="-1" strtxt="" fontname="黑体" fontSize="24" Alignment="1" LineAlignment="1" layouttype="0">
  <tpl nameid="数目" type="tmpTxt" visible="True" EnableMoving="False" left="820" top="320" width="178" height="24" fColor="-1" strtxt="0" fontname="黑体" fontSize="16" Alignment="1" LineAlignment="1" />
  <tpl nameid="百分比" type="tmpTxt" visible="True" EnableMoving="False" left="820" top="320" width="178" height="24" fColor="-23296" strtxt="" fontname="黑体" fontSize="16" Alignment="1" LineAlignment="1" />
  <tpl nameid="柱状图标题" type="tmpTxt" visible="True" EnableMoving="False" left="820" top="320" width="178" height="20" fColor="-1" strtxt="" fontname="黑体" fontSize="14" Alignment="1" LineAlignment="1" />
  <tpl nameid="柱条" type="tempZhzi" visible="True" EnableMoving="False" left="825" top="320" width="170" height="1" bfullbkColor="True" bkColor="-10185235" maxRang="100" minRang="0" maxHeight="324" cay="3.24" />
</tpl>
</panel>
