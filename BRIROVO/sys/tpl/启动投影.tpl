<?xml version="1.0" encoding="utf-8"?>
<panel categ="" comments="" cx="1024" cy="768" TempletBackGroundColor="-16777216" TempletBackGroundImageFilePath="">
<tpl nameid="标题" type="tmpTxt" visible="True" EnableMoving="True" left="0" top="300" width="1024" height="80" fColor="-256" strtxt="比赛即将开始" fontname="黑体" fontSize="48" Alignment="1" LineAlignment="1" />
</panel>
